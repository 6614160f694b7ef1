/*
 * Button handlers for the painting scene. clean asks ADControl for an interstitial and resets
 * every ImagePart sprite to white, and the other handlers load scenes, open or close the settings
 * panel and toggle the AudioSource on the "sound" object.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class button_control : MonoBehaviour
{
    GameObject[] imageParts;
    public GameObject Settings_pnl;
    GameObject sound;
    public GameObject sound_on;
    public GameObject sound_off;
    void Start()
    {
         // Parts are collected once at Start, so ImagePart objects created later are not reset by
         // clean.
         imageParts = GameObject.FindGameObjectsWithTag("ImagePart");
        sound = GameObject.Find("sound");
        Debug.Log(imageParts.Length);
    }
    public void clean()
    {
        Debug.Log(imageParts.Length);
        // Relies on ADControl.Instance having been set by an earlier Awake; if none exists, this
        // line throws.
        ADControl.Instance.ShowInnerAD();
        foreach (var item in imageParts)
        {
            if (item.GetComponent<SpriteRenderer>().color != Color.white)
            {
                item.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }
    public void sahneye_at(string scene_index)
    {
        if (scene_index == "menu" || scene_index == "0")
        {
            SceneManager.LoadScene(scene_index);
        }
        else 
        {
            SceneManager.LoadScene(scene_index);
        }
    }
    public void settings_button()
    {
        Settings_pnl.SetActive(true);
    }
    /// <summary>
    /// Pressing this mutes the source and swaps the shown icon to the off state.
    /// </summary>
    public void sound_control_on()
    {
        sound.GetComponent<AudioSource>().enabled = false;
        sound_on.SetActive(false);
        sound_off.SetActive(true);
    }
    public void sound_control_off()
    {
        sound.GetComponent<AudioSource>().enabled = true;
        sound_on.SetActive(true);
        sound_off.SetActive(false);
    }
    public void close()
    {
        Settings_pnl.SetActive(false);
    }
    public void pp()
    {
        Application.OpenURL("www.google.com");
    }
}
