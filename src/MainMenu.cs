using UnityEngine;

public class MainMenu : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // XButton starts the game with the Intro.
        if (Input.GetButtonDown("XButton"))
        {
            Application.LoadLevel("Intro");
        }
    }
}
