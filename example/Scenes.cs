/*
 * Builds each level's objects when Engine.Load passes its name, after the scene has been cleared;
 * a name without a case leaves the scene empty. Sprite makes most objects, adding a Renderer, a
 * UVAnimation, an optional box, an optional gravity-free Rigidbody and then the script, which it
 * returns. Objects passed to Engine.Prefab leave the scene and act as templates that scripts clone
 * with Instantiate, so settings made on them, such as useGravity, reach each clone.
 */
using UnityEngine;

// Builds each level's objects as its scene file would hold them.
public static class Scenes
{
    /// <summary>
    /// Seconds per frame, so 50 frames make a second: 240 frames are 4.8 s.
    /// </summary>
    public const float frameTime = 0.02f;

    // A sprite: a renderer with its sheet animation, a box when size is given, and a Rigidbody
    // without gravity when it moves.
    static T Sprite<T>(string name, float x, float y, float size = 0, bool moves = false, string tag = "Untagged") where T : Component, new()
    {
        GameObject o = new GameObject(name) { tag = tag };

        o.transform.position = new Vector3(x, y, 0);
        o.AddComponent<Renderer>();
        o.AddComponent<UVAnimation>();

        if (size > 0)
        {
            // Overlap uses only x and y: boxes meet when their centres lie within half the sum of
            // their sizes, e.g. 15 units for a 6 shot and a 24 ship.
            o.AddComponent<Collider>().size = new Vector3(size, size, size);
        }

        if (moves)
        {
            // Gravity stays off; the player and smallers turn it back on below.
            o.AddComponent<Rigidbody>().useGravity = false;
        }

        return o.AddComponent<T>();
    }

    static AudioClip Clip(string name)
    {
        // PlayOneShot prints this name, as in "sound: explosion".
        return new AudioClip { name = name };
    }

    static void Sound()
    {
        AS sound = new GameObject("AS").AddComponent<AS>();

        sound.gameObject.AddComponent<AudioSource>();
        sound.intro = Clip("intro");
    }

    // The GameOver picture, shown when the level ends.
    static GUIGameOver GameOver()
    {
        GUIGameOver over = Sprite<GUIGameOver>("GameOver", 0, 0);

        over.renderer.enabled = false;
        return over;
    }

    public static void Build(string level)
    {
        switch (level)
        {
            case "MainMenu":
                Sound();
                Sprite<MainMenu>("MainMenu", 0, 0);
                break;

            case "Intro":
            case "Intro2":
                // Named after its level; size 0 gives no box, so it moves but never collides.
                Sprite<Intro>(level, 0, 550, 0, true);
                break;

            case "SpaceScene":
                Sound();
                GameOver();

                // Shots leave from here, and ships enter at this height, y = 0.
                LevelManager manager = Sprite<LevelManager>("LevelManager", -150, 0);
                string[] icons = { "GUIPlanetsR", "GUIPlanetsB", "GUIPlanetsG" };

                for (int i = 0; i < 3; i++)
                {
                    // x = -170, -150, -130; i + 1 gives planet_red, planet_blue and planet_green,
                    // the order of LevelManager's icons table, which finds each icon by name among
                    // the manager's children.
                    GUIPlanets icon = Sprite<GUIPlanets>(icons[i], -170 + 20 * i, 110);

                    icon.shipType = (ShipType)(i + 1);
                    icon.transform.parent = manager.transform;
                }

                manager.bullet = Engine.Prefab(Sprite<Bullet>("Bullet", 0, 0, 6, true, "Bullet"));

                EnemyShip ship = Engine.Prefab(Sprite<EnemyShip>("EnemyShip", 0, 0, 24, true, "Enemy"));

                ship.enemBullet = Engine.Prefab(Sprite<EnemyBullet>("EnemyBullet", 0, 0, 6, true)).transform;
                ship.powerUpPrefab = Engine.Prefab(Sprite<PowerUp>("PowerUp", 0, 0, 16, true, "Powerup"));
                ship.destroyParticleEffect = Engine.Prefab(new GameObject("Explosion").AddComponent<ParticleSystem>());
                ship.deathSound = Clip("explosion");
                manager.enemyShip = ship;
                break;

            case "RunScene":
                // A jump lasts about a second.
                Physics.gravity = new Vector3(0, -300, 0);

                RunManager run = new GameObject("RunManager").AddComponent<RunManager>();

                run.gameObject.AddComponent<AudioSource>();
                GameOver().transform.parent = run.transform;
                run.obstacles = new[] { Obstacle(ObstacleType.house), Obstacle(ObstacleType.skyscrap) };
                run.smallers = Engine.Prefab(Sprite<Smallers>("Smaller", 0, 0, 8, true, "Bullet")).rigidbody;
                // Set on the prefab so its clones fall under the -300 gravity.
                run.smallers.useGravity = true;

                // -128 + (20 + 16) / 2 = -110, so the player starts resting on the ground.
                Player player = Sprite<Player>("Player", -100, -110, 16, true, "Player");

                player.rigidbody.useGravity = true;
                player.jump = 150;
                player.clipJump = Clip("jump");
                player.clipJetpack = Clip("jetpack");
                player.psJetpack = new GameObject("Jetpack").AddComponent<ParticleSystem>();

                Satellite satellite = Sprite<Satellite>("Satellite", -170, -40, 24, true);

                satellite.playerBlood = Engine.Prefab(Sprite<ParticleSystem>("Blood", 0, 0));
                // Size 0 adds no box in Sprite, so this is the only Collider; without a Rigidbody
                // it is the floor that falling bodies rest on.
                Sprite<Collider>("Ground", 0, -128).size = new Vector3(480, 20, 0);
                break;

            case "End":
                End end = new GameObject("End").AddComponent<End>();
                string[] digits = { "ShipH", "ShipD", "ShipS", "PlanetS", "SmallH", "SmallD", "SmallS" };

                for (int i = 0; i < digits.Length; i++)
                {
                    // x runs from -60 to 60 in steps of 20; the sprites are made in the names'
                    // order, which FindObjectsOfType keeps.
                    Sprite<Number>(digits[i], -60 + 20 * i, 0).transform.parent = end.transform;
                }

                break;
        }
    }

    static Rigidbody Obstacle(ObstacleType type)
    {
        // Named by the value, e.g. "house", and tagged Enemy.
        Obstacle obstacle = Engine.Prefab(Sprite<Obstacle>(type.ToString(), 0, 0, 16, true, "Enemy"));

        obstacle.obType = type;
        return obstacle.rigidbody;
    }
}
