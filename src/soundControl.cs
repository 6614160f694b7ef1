/*
 * Keeps one sound object alive across scene loads, and any later copy destroys its own GameObject
 * in Awake.
 */
using UnityEngine;

public class soundControl : MonoBehaviour
{
    private static soundControl instance;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
