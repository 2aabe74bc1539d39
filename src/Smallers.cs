/*
 * Moves a smaller leftward at a random speed with random upward hops, and destroys it at x -180.
 */
using UnityEngine;

public class Smallers : MonoBehaviour
{
    /// <summary>
    /// Starting at 0 makes the first Update apply a hop at once.
    /// </summary>
    float timer = 0;

    // Use this for initialization
    void Start()
    {
        UVAnimation anim = GetComponent<UVAnimation>();

        anim.SetAnimation(new Vector2(0.703125f, 0.140625f), new Vector2(0.125f, 0.125f), 0.015625f, 0, false, false, 0.2f, "Samller");

        // The leftward speed is picked once, between 50 and 60 units per second.
        rigidbody.AddForce(Vector3.left * (50 + Random.value * 10f), ForceMode.VelocityChange);
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        if (timer < 0)
        {
            rigidbody.AddForce(Vector3.up * 10, ForceMode.VelocityChange);
            // Each later hop comes after a random 0 to 5 seconds.
            timer = Random.value * 5;
        }

        if (transform.position.x <= -180)
        {
            Destroy(this.gameObject);
        }
    }
}
