/*
 * Colours picture parts by clicking. Each frame the mouse is turned into a world point, and a
 * click raycasts there, either taking the colour of a BrushColor object or painting an ImagePart
 * sprite with it and playing a sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameManager : MonoBehaviour {

    public  GameObject brush;

    Color currentColor = Color.white;

    AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    Vector3 Position = Vector3.zero;

    void Update()
    {
        Position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Position.z = -5;

        if (Input.GetMouseButtonDown(0))
        {
            RayCast2D();
        }
    }

    void RayCast2D()
    {
        // A zero direction makes the ray test only colliders at the point itself.
        var hit = Physics2D.Raycast(Position, Vector2.zero);

        if (hit.collider == null)
        {
            return;
        }

        if (hit.collider.tag == "BrushColor")
        {
            Debug.Log("sad");
            currentColor = hit.collider.GetComponent<Image>().color;
            brush.transform.GetChild(0).GetComponent<Image>().color = currentColor;
        }
        else if (hit.collider.tag == "ImagePart")
        {
            hit.collider.GetComponent<SpriteRenderer>().color = currentColor;
            audioSource.Play();
            Debug.Log("changed");
        }
    }
}
