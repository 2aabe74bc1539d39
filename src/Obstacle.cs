/*
 * Gives a run-scene obstacle its sprite from obType and destroys it once it has scrolled to x
 * -180.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public ObstacleType obType = ObstacleType.house;

    // Use this for initialization
    void Start()
    {
        UVAnimation anim = GetComponent<UVAnimation>();

        // Only house and skyscrap have cases; any other value leaves the sprite unset.
        switch (obType)
        {
            case ObstacleType.house:
                anim.SetAnimation(new Vector2(0.28125f, 0), new Vector2(0.125f, 0.125f), 0.015625f, 0, false, false, 0.2f, "Player");
                break;
            case ObstacleType.skyscrap:
                anim.SetAnimation(new Vector2(0.421875f, 0), new Vector2(0.125f, 0.125f), 0.015625f, 0, false, false, 0.2f, "Player");
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // -180 mirrors the x 180 where RunManager spawns obstacles, so each one is removed after
        // crossing the whole span.
        if (transform.position.x <= -180)
        {
            Destroy(this.gameObject);
        }
    }
}
