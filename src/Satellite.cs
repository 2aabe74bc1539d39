/*
 * Spins an animated satellite that, once the player has been hit, drifts toward the player, and
 * that ends the run if it touches the player.
 */
using UnityEngine;

public class Satellite : MonoBehaviour
{
    public ParticleSystem playerBlood;
    
    // Use this for initialization
    void Start()
    {
        UVAnimation anim = GetComponent<UVAnimation>();
        anim.SetAnimation(new Vector2(0, 0.140625f), new Vector2(0.125f, 0.125f), 0.015625f, 4, true, false, 0.2f, "Ship");

        rigidbody.AddTorque(0, 0, -30, ForceMode.VelocityChange);
    }

    // Update is called once per frame
    void Update()
    {
        // Player.hit is a static flag set by Player; while it is set, a (5, -6) velocity change is
        // added every frame, so the satellite keeps speeding up.
        if (Player.hit)
        {
            rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX;

            rigidbody.AddForce(5, -6, 0, ForceMode.VelocityChange);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            if (contact.otherCollider.CompareTag("Player"))
            {
                // The blood effect spawns at the player's position before the player object is
                // destroyed.
                Instantiate(playerBlood, contact.otherCollider.transform.position, Quaternion.identity);

                Destroy(contact.otherCollider.gameObject);

                RunManager.manager.gameover = true;

                // The break stops further Player contacts in the same collision from spawning more
                // blood effects or repeating the game-over steps.
                break;
            }
        }
    }
}
