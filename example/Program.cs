// The Unity player's part, and no more: builds the three scenes in code, in build order, and plays
// frames of 0.1 s after each line that the player types.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the three scenes in code as build indices 0 to 2, loads index 0, then runs one command
// per input line, and every command ends with at least one 0.1 s frame. "tap x y" sets the pointer
// and a press for the next frame. "press name" invokes the onClick of the named active object's
// Button before the frame runs. "wait s" runs s×10 frames, rounded to even, so "wait 0.25" gives
// 2.5, which rounds to 2 frames. "show" prints the active objects after its frame.
Player.Scenes = [("entry", Entry), ("menu", Menu), ("paint", Paint)];
SceneManager.LoadScene(0);
// Next is 0 here, so this first frame builds the entry scene before Awake, Start and Update run.
Player.Frame(0.1f);
for (string line; (line = Console.ReadLine()) != null;)
{
    var word = line.Split(' ');
    var frames = 1;
    if (word[0] == "tap")
    {
        Input.mousePosition = new(float.Parse(word[1]), float.Parse(word[2]), 0);
        // Frame clears this flag at its end, so a tap is seen during one frame only.
        Input.down = true;
    }
    // An unknown name, or an object with no Button, makes this do nothing.
    if (word[0] == "press") GameObject.Find(word[1])?.GetComponent<Button>()?.onClick.Invoke();
    if (word[0] == "wait") frames = (int)Math.Round(float.Parse(word[1]) * 10);
    // A wait of zero or less still runs one frame.
    for (var i = 0; i < Math.Max(frames, 1); i++) Player.Frame(0.1f);
    if (word[0] == "show") GameObject.All.FindAll(o => o.active).ForEach(Show);
}

static void Entry()
{
    var ads = new GameObject("ads");
    var control = ads.AddComponent<ADControl>();
    // If ADControl has no non-public instance field named example, GetField returns null and this
    // line throws.
    typeof(ADControl).GetField("example", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, ads.AddComponent<Example>());
    var entry = new GameObject("entry").AddComponent<GameEntry>();
    entry.btnEnter = MakeButton("Enter");
    entry.btnExit = MakeButton("Exit");
}

static void Menu()
{
    var sound = new GameObject("sound");
    sound.AddComponent<AudioSource>();
    sound.AddComponent<soundControl>();
    var controls = Controls();
    // These start inactive, so Find, Raycast and the script loop skip them until they are
    // activated.
    controls.Settings_pnl = Hidden(new GameObject("settings"));
    controls.sound_on = MakeButton("sound_on", controls.sound_control_on).gameObject;
    controls.sound_off = Hidden(MakeButton("sound_off", controls.sound_control_off).gameObject);
    MakeButton("Settings", controls.settings_button);
    MakeButton("Close", controls.close);
    MakeButton("Privacy", controls.pp);
    MakeButton("Paint", () => controls.sahneye_at("paint"));
}

static void Paint()
{
    // The tag lets Camera.main find this object.
    new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
    var manager = new GameObject("manager");
    manager.AddComponent<AudioSource>();
    var brush = new GameObject("brush");
    new GameObject("tip").AddComponent<Image>().transform.parent = brush.transform;
    manager.AddComponent<GameManager>().brush = brush;
    Box("red", "BrushColor", 100, 0).AddComponent<Image>().color = new(1, 0, 0, 1);
    Box("blue", "BrushColor", 200, 0).AddComponent<Image>().color = new(0, 0, 1, 1);
    Box("roof", "ImagePart", 0, 100).AddComponent<SpriteRenderer>();
    Box("wall", "ImagePart", 0, 200).AddComponent<SpriteRenderer>();
    var controls = Controls();
    MakeButton("Clean", controls.clean);
    MakeButton("Menu", () => controls.sahneye_at("menu"));
}

static button_control Controls() => new GameObject("controls").AddComponent<button_control>();

static GameObject Hidden(GameObject o)
{
    o.SetActive(false);
    return o;
}

static Button MakeButton(string name, Action click = null)
{
    var button = new GameObject(name).AddComponent<Button>();
    button.onClick.AddListener(click);
    return button;
}

static GameObject Box(string name, string tag, float x, float y)
{
    var o = new GameObject(name) { tag = tag };
    o.transform.position = new(x, y, 0);
    // The box is 50 by 50 around (x, y), so a tap within 25 units of that centre on both axes hits
    // it.
    o.AddComponent<Collider2D>().size = new(50, 50);
    return o;
}

static void Show(GameObject o)
{
    // A SpriteRenderer's colour is used before an Image's, so "show" can print a line such as "red
    // 1,0,0,1".
    var colour = o.GetComponent<SpriteRenderer>()?.color ?? o.GetComponent<Image>()?.color;
    var audio = o.GetComponent<AudioSource>();
    Console.WriteLine(o.name + (colour == null ? "" : " " + colour) + (audio == null ? "" : audio.enabled ? " enabled" : " disabled"));
}
