/*
 * Floats an intro upward and moves on to the matching game scene when XButton is pressed or the
 * intro rises past y 650.
 */
using UnityEngine;

public class Intro : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        rigidbody.AddForce(Vector3.up * 20, ForceMode.VelocityChange);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("XButton")
            || transform.position.y > 650)
        {
            // Intro leads to SpaceScene and Intro2 to RunScene; in any other scene nothing loads.
            if (Application.loadedLevelName == "Intro")
            {
                Application.LoadLevel("SpaceScene");
            }
            
            if (Application.loadedLevelName == "Intro2")
            {
                Application.LoadLevel("RunScene");
            }
        }
    }
}
