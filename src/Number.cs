/*
 * Shows a single digit by moving its sprite to that digit's column.
 */
using UnityEngine;

public class Number : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetNumber(int n)
    {
        UVAnimation anim = GetComponent<UVAnimation>();

        anim.SetAnimation(new Vector2(0, 0), new Vector2(0.0625f, 0.0625f), 0.0625f, 0, false, false, 0, "None");
        // The column offset grows by 0.078125 per digit, so n = 3 gives 0.234375.
        anim.SetAnimation(new Vector2(0.078125f * n, 0), new Vector2(0.0625f, 0.0625f), 0.0625f, 0, false, false, 0, "Number");

        Debug.Log("Setting anim to: " + n);
    }
}
