using UnityEngine;

public class PowerUp : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Dropped by a dying planet, it drifts left out of the line of fire. Shots of both sides
        // that touch it end on its "Powerup" tag.
        rigidbody.AddForce(Vector3.left * 40, ForceMode.VelocityChange);
    }

    // Update is called once per frame
    void Update()
    {
        // Despawn at the same x = -180 edge as obstacles and smallers.
        if (transform.position.x <= -180)
        {
            Destroy(this.gameObject);
        }
    }
}
