using UnityEngine;

public class Player : MonoBehaviour
{
    public float jump;
    public static bool hit = false;
    public AudioClip clipJump;
    public AudioClip clipJetpack;
    public ParticleSystem psJetpack;
    public bool jetpackBoostAvailable = true;

    // Use this for initialization
    void Start()
    {
        // hit belongs to one run: a new Player clears it, so the satellite waits again.
        hit = false;

        UVAnimation anim = GetComponent<UVAnimation>();

        anim.SetAnimation(new Vector2(0, 0), new Vector2(0.125f, 0.125f), 0.015625f, 1, true, false, 0.2f, "Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("XButton"))
        {
            // A ground jump is only allowed while y is below -99.
            if (transform.position.y < -99)
            {
                rigidbody.AddForce(Vector3.up * jump, ForceMode.VelocityChange);
                RunManager.manager.Play(clipJump);
            }
            // The boost needs y above -95. The press that starts a ground jump can't also spend
            // it, because the position has not moved yet this frame.
            if (jetpackBoostAvailable)
            {
                if (transform.position.y > -95)
                {
                    rigidbody.AddForce(Vector3.up * jump, ForceMode.VelocityChange);
                    jetpackBoostAvailable = false;
                    RunManager.manager.Play(clipJetpack);
                    psJetpack.transform.position = transform.position + Vector3.down * 4;
                    psJetpack.Play();
                }
            }
        }

        // The boost recharges only on the ground and when not rising, so it can't refill during
        // the upward part of a jump.
        if (transform.position.y < -99)
        {
            if (rigidbody.velocity.y <= 0)
            {
                jetpackBoostAvailable = true;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            // hit is static and is also read by Satellite. Only the first Enemy contact of a run
            // sets it and applies the knock-back.
            if (contact.otherCollider.CompareTag("Enemy") && !hit)
            {
                hit = true;

                Debug.Log("hit");

                // Only Z position and X rotation stay frozen, so the torque and force below can
                // spin and throw the player.
                rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX;

                rigidbody.AddTorque(0,0,-30,ForceMode.VelocityChange);
                rigidbody.AddForce(-30, 50, 0, ForceMode.VelocityChange);
            }

            // Each Bullet collision counts as one smaller destroyed.
            if (contact.otherCollider.CompareTag("Bullet"))
            {
                Scores.AddSmaller();

                Destroy(contact.otherCollider.gameObject);

                break;
            }
        }
    }
}
