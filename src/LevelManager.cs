using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager manager;

    public EnemyShip enemyShip;
    public Bullet bullet;

    public bool gameover = false;
    public int destroyedPlanetsCounter = 0;

    float timer = 0;
    EnemyShip planet;

    // The planet icons, children of this object, in ShipType order.
    string[] icons = { "", "GUIPlanetsR", "GUIPlanetsB", "GUIPlanetsG" };

    // Use this for initialization
    void Start()
    {
        // Set in Start, as RunManager does, so EnemyShip and Bullet reach this instance once it
        // has started.
        manager = this;
    }

    // Update is called once per frame
    void Update()
    {
        // The third planet destroyed ends the level: no more ships or shots, and XButton moves on.
        if (destroyedPlanetsCounter >= 3)
        {
            gameover = true;

            if (Input.GetButtonDown("XButton"))
            {
                Application.LoadLevel("Intro2");
            }

            return;
        }

        // The player's ship stands here and fires right, faster than the enemies come.
        if (Input.GetButtonDown("XButton"))
        {
            Bullet b = (Bullet)Instantiate(bullet, transform.position, Quaternion.identity);

            b.isActive = true;
            b.rigidbody.AddForce(Vector3.right * 300, ForceMode.VelocityChange);
        }

        timer -= Time.deltaTime;

        if (timer <= 0)
        {
            timer = 1;

            // A planet comes only when no other is on the field and its icon is still there. The
            // other ships are satellites.
            ShipType type = (ShipType)(int)(Random.value * 4);

            if (type != ShipType.satellite && (planet != null || transform.FindChild(icons[(int)type]) == null))
            {
                type = ShipType.satellite;
            }

            // Ships enter at the right edge, at the height the shots fly.
            EnemyShip ship = (EnemyShip)Instantiate(enemyShip, new Vector3(180, transform.position.y, 0), Quaternion.identity);

            ship.SetType(type);
            ship.SetPath((enemyShipPaths)(int)(Random.value * 6), 1);
            ship.isActive = true;

            if (type != ShipType.satellite)
            {
                planet = ship;
            }
        }
    }

    public void DestroyBullet(Bullet b)
    {
        b.isActive = false;
        Destroy(b.gameObject);
    }

    public void DestroyShip(EnemyShip ship, ParticleSystem effect)
    {
        ship.isActive = false;

        if (ship == planet)
        {
            planet = null;
        }

        if (effect != null)
        {
            ParticleSystem ps = (ParticleSystem)Instantiate(effect, ship.transform.position, Quaternion.identity);

            ps.Play();
        }

        Destroy(ship.gameObject);
    }
}
