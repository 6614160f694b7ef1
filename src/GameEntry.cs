/*
 * On a first launch, entering stores "secret" as "true" and loads scene 1. On later launches,
 * Start sees that value and jumps straight to the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameEntry : MonoBehaviour
{
    public Button btnEnter;
    public Button btnExit;
    private void Awake()
    {
        btnEnter.onClick.AddListener(() => {
            PlayerPrefs.SetString("secret", "true");
            SceneManager.LoadScene(1);
        });
        btnExit.onClick.AddListener(() => Application.Quit());
    }
    private void Start()
    {
        if (PlayerPrefs.GetString("secret").Equals("true"))
        {
            SceneManager.LoadScene("menu");
        }
    }
}
