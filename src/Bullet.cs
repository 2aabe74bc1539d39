/*
 * Gives a player bullet its sprite on start and removes it through LevelManager once it passes x
 * 180 or touches a Powerup-tagged collider.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public bool isActive = false;

    // Use this for initialization
    void Start()
    {
        UVAnimation anim = GetComponent<UVAnimation>();

        anim.SetAnimation(new Vector2(0.421875f, 0), new Vector2(0.03125f, 0.03125f), 0, 0, false, false, 0, "Bullet");
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x > 180)
        {
            // Removal goes through LevelManager.manager.DestroyBullet rather than Destroy, so this
            // bullet's disposal is left to the manager.
            LevelManager.manager.DestroyBullet(this);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            if (contact.otherCollider.CompareTag("Powerup"))
            {
                LevelManager.manager.DestroyBullet(this);
            }
        }
    }
}
