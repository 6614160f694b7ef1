using UnityEngine;

public class soundControl : MonoBehaviour
{
    private static soundControl obje;
    /// <summary>
    /// The first instance survives scene loads; any later copy destroys its own GameObject.
    /// </summary>
    void Awake()
    {
        if (obje == null)
        {
            obje = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != obje)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
