/*
 * Launches an enemy bullet leftward and destroys it off screen or on contact with a powerup or a
 * player bullet.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        UVAnimation anim = GetComponent<UVAnimation>();

        anim.SetAnimation(new Vector2(0.46875f, 0), new Vector2(0.03125f, 0.03125f), 0, 0, false, false, 0, "Bullet");
        // VelocityChange ignores mass, so the bullet moves left at 150 units per second whatever
        // its rigidbody's mass.
        rigidbody.AddForce(Vector3.left * 150, ForceMode.VelocityChange);
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < -180)
        {
            Destroy(this.gameObject);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Destroy takes effect at the end of the frame, so the remaining contacts are still
        // checked after a match.
        foreach (ContactPoint contact in collision.contacts)
        {
            if (contact.otherCollider.CompareTag("Powerup"))
            {
                Destroy(this.gameObject);
            }

            // A player bullet hit here is removed with Destroy directly, not through LevelManager.
            if (contact.otherCollider.CompareTag("Bullet"))
            {
                Destroy(contact.otherCollider.gameObject);
                Destroy(this.gameObject);
            }
        }
    }
}
