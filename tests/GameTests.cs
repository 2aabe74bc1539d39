/*
 * Plays each level through Engine.Frame and checks what the scripts do, through FindObjectsOfType
 * and the console lines captured in output. Step and Press run 0.02 s frames, and Press holds
 * XButton down; LoadLevel and Destroy apply at the end of the frame. Scores and the managers'
 * statics outlive a test, so counts are compared with values read first. Space leaves
 * LevelManager's spawn timer at 0.98 s, the window that the shot sequences fit into.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Tests share the game's statics (Scores, the managers, the scene), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of the game, played through the example's scenes and the stand-in's frame.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so output holds only this test's lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Captures the "sound:" and "effect:" lines that PlayOneShot and Play print.
        System.Console.SetOut(output);
        Engine.sceneBuilder = Scenes.Build;
    }

    static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(Scenes.frameTime);
        }
    }

    static void Press()
    {
        Engine.Frame(Scenes.frameTime, "XButton");
    }

    static T[] All<T>()
    {
        return Object.FindObjectsOfType<T>();
    }

    // The space level, started, without the ship it spawned first.
    static void Space()
    {
        Engine.Load("SpaceScene");
        // Start sets manager, and then Update in the same frame spawns a ship: the timer goes from
        // 0 to -0.02, below 0, so it resets to 1.
        Step();

        foreach (EnemyShip s in All<EnemyShip>())
        {
            Object.Destroy(s.gameObject);
        }

        Step();
    }

    // A ship made as LevelManager makes the ones it spawns, standing still unless given a path.
    static EnemyShip Ship(ShipType type, float x)
    {
        EnemyShip ship = (EnemyShip)Object.Instantiate(LevelManager.manager.enemyShip, new Vector3(x, 0, 0), Quaternion.identity);

        ship.SetType(type);
        ship.isActive = true;
        return ship;
    }

    static void Shoot(int shots)
    {
        for (int i = 0; i < shots; i++)
        {
            Press();
            // Ten frames per shot, so each shot lands before the next one leaves.
            Step(9);
        }
    }

    [Fact]
    public void SpriteCellsFollowTheAnimation()
    {
        Engine.Load("RunScene");
        Renderer player = All<Player>()[0].renderer;

        // Twelve frames, 0.24 s, move the player's cell along the sheet; thirteen more bring it
        // back to 0.
        Step();
        Assert.Equal(0, player.material.mainTextureOffset.x);
        Step(11);
        Assert.Equal(0.140625f, player.material.mainTextureOffset.x);
        Step(13);
        Assert.Equal(0, player.material.mainTextureOffset.x);

        // Without loop the last frame stays; a call under the name already set changes nothing.
        UVAnimation anim = new GameObject("Sprite").AddComponent<UVAnimation>();

        // Must come first: SetAnimation calls Show, which writes renderer.material at once.
        anim.gameObject.AddComponent<Renderer>();
        anim.SetAnimation(new Vector2(0, 0.5f), new Vector2(0.1f, 0.1f), 0.05f, 2, false, false, 0.1f, "Once");
        // 0.7 s covers both 0.1 s steps to frame 2, which then stays: x = 2 × (0.1 + 0.05) = 0.3.
        Step(35);
        // Same name, so it returns at once and leaves the cell unchanged.
        anim.SetAnimation(new Vector2(0, 0), new Vector2(0.1f, 0.1f), 0, 0, false, false, 0, "Once");
        Assert.Equal(0.3f, anim.renderer.material.mainTextureOffset.x, 4);
        Assert.Equal(0.5f, anim.renderer.material.mainTextureOffset.y);
    }

    [Fact]
    public void MainMenuPlaysTheIntroAndXButtonStarts()
    {
        Engine.Load("MainMenu");
        Step();
        Assert.Contains("sound: intro", output.ToString());
        // LoadLevel applies at the end of this frame, before Press returns.
        Press();
        Assert.Equal("Intro", Application.loadedLevelName);
    }

    [Fact]
    public void IntrosRiseAndMoveOnByXButtonOrPastY650()
    {
        Engine.Load("Intro");
        Step(10);
        Assert.True(All<Intro>()[0].transform.position.y > 550);
        Press();
        Assert.Equal("SpaceScene", Application.loadedLevelName);

        Engine.Load("Intro2");
        // 240 frames are 4.8 s and 260 are 5.2 s; Intro2 moves on between them.
        Step(240);
        Assert.Equal("Intro2", Application.loadedLevelName);
        Step(20);
        Assert.Equal("RunScene", Application.loadedLevelName);
    }

    [Fact]
    public void ShipsEnterAndASatelliteDiesFromOneShot()
    {
        Engine.Load("SpaceScene");
        // The timer starts at 0, so this first frame spawns one ship at x = 180.
        Step();
        EnemyShip entering = All<EnemyShip>().Single();

        Assert.True(entering.isActive && entering.transform.position.x > 170 && entering.rigidbody.velocity.x < 0);

        int ships = Scores.shipsDestroyed;

        // The shot leaves from x = -150, 50 units away; boxes of 6 and 24 meet within 15, so it
        // has to travel 35 units.
        Ship(ShipType.satellite, -100);
        Press();
        Assert.True(All<Bullet>().Single().rigidbody.velocity.x > 160);
        Step(10);
        // Relative to the count read above, since Scores is static.
        Assert.Equal(ships + 1, Scores.shipsDestroyed);
        Assert.Contains("sound: explosion", output.ToString());
        Assert.Contains("effect: Explosion", output.ToString());
        Assert.Equal(new[] { entering }, All<EnemyShip>());
    }

    [Fact]
    public void APlanetDiesFromItsLifeInShots()
    {
        Space();
        int planets = Scores.planetsDestroyed;

        Ship(ShipType.planet_red, -100);
        // Four shots take 40 frames, 0.8 s, inside the 0.98 s that Space left, so no spawned ship
        // joins in.
        Shoot(3);
        Assert.Equal(planets, Scores.planetsDestroyed);
        Shoot(1);
        Assert.Equal(planets + 1, Scores.planetsDestroyed);
        Assert.Null(LevelManager.manager.transform.FindChild("GUIPlanetsR"));
        Assert.Single(All<PowerUp>());
    }

    [Fact]
    public void TheThirdPlanetEndsTheSpaceLevel()
    {
        Space();
        LevelManager.manager.destroyedPlanetsCounter = 2;
        Ship(ShipType.planet_red, -100);
        Shoot(4);
        Assert.True(All<GUIGameOver>()[0].renderer.enabled);
        // 1.2 s is longer than the one-second spawn interval, yet with the counter at 3 Update
        // returns before spawning, so nothing enters at x = 180.
        Step(60);
        Assert.DoesNotContain(All<EnemyShip>(), s => s.transform.position.x > 120);
        Press();
        Assert.Equal("Intro2", Application.loadedLevelName);
    }

    [Fact]
    public void SatellitesFireBackAndShotsThatMeetBothEnd()
    {
        Space();
        Ship(ShipType.satellite, 60);
        // 0.84 s, still inside the spawn timer.
        Step(42);
        Assert.True(All<EnemyBullet>().Single().rigidbody.velocity.x < 0);
        Press();
        Step(25);
        Assert.Empty(All<EnemyBullet>());
        Assert.Empty(All<Bullet>());
    }

    [Fact]
    public void ShotsAndShipsLeavingTheFieldAreRemoved()
    {
        Space();
        int ships = Scores.shipsDestroyed;
        // One unit short of x = 180, where ships enter.
        Bullet shot = (Bullet)Object.Instantiate(LevelManager.manager.bullet, new Vector3(179, 0, 0), Quaternion.identity);

        shot.rigidbody.AddForce(Vector3.right * 300, ForceMode.VelocityChange);
        Ship(ShipType.satellite, -159).SetPath(enemyShipPaths.horizontal, 1);
        Step(3);
        Assert.Empty(All<Bullet>());
        Assert.Empty(All<EnemyShip>());
        // Leaving the field is not a kill, so the count holds.
        Assert.Equal(ships, Scores.shipsDestroyed);
    }

    [Fact]
    public void PlanetsComeOneAtATimeAndOnlyWhileTheirIconStands()
    {
        Engine.Load("SpaceScene");
        bool planet = false;

        // 12 s of play, so twelve spawns.
        for (int i = 0; i < 600; i++)
        {
            Step();
            int planets = All<EnemyShip>().Count(s => s.shipType != ShipType.satellite);

            Assert.True(planets <= 1);
            planet |= planets == 1;
        }

        Assert.True(planet);

        foreach (string icon in new[] { "GUIPlanetsR", "GUIPlanetsB", "GUIPlanetsG" })
        {
            Object.Destroy(LevelManager.manager.transform.FindChild(icon).gameObject);
        }

        Space();
        Step(300);
        Assert.All(All<EnemyShip>(), s => Assert.Equal(ShipType.satellite, s.shipType));
    }

    [Fact]
    public void ObstaclesAndSmallersEnterHopAndLeave()
    {
        Engine.Load("RunScene");
        Step(2);
        Obstacle obstacle = All<Obstacle>().Single();

        Assert.True(obstacle.transform.position.x > 170 && obstacle.rigidbody.velocity.x < 0);
        // Smallers rest at -128 + (20 + 8) / 2 = -114, so a y above that means the smaller is in
        // the air.
        Assert.InRange(All<Smallers>().Length, 1, 16);
        Assert.All(All<Smallers>(), s => Assert.True(s.transform.position.y > -114 && s.rigidbody.velocity.x < 0));

        Object.Instantiate(RunManager.manager.smallers, new Vector3(-179, -114, 0), Quaternion.identity);
        Step(180);
        Assert.DoesNotContain(obstacle, All<Obstacle>());
        Assert.DoesNotContain(All<Smallers>(), s => s.transform.position.x < -170);
    }

    [Fact]
    public void RunnerJumpsSpendsTheJetpackAndCountsSmallers()
    {
        Engine.Load("RunScene");
        Step();
        Player player = All<Player>()[0];

        Press();
        Assert.True(player.rigidbody.velocity.y > 0 && player.jetpackBoostAvailable);
        Assert.Contains("sound: jump", output.ToString());
        Step(10);
        Press();
        Assert.False(player.jetpackBoostAvailable);
        Assert.Contains("sound: jetpack", output.ToString());
        Assert.Contains("effect: Jetpack", output.ToString());
        Step(100);
        Assert.True(player.jetpackBoostAvailable);

        int smallers = Scores.smallersDestroyed;

        // 15 units right of the player's start, 3 beyond the 12 at which boxes 16 and 8 wide
        // overlap; -114 against -110 already overlaps in y.
        Object.Instantiate(RunManager.manager.smallers, new Vector3(-85, -114, 0), Quaternion.identity);
        Step(10);
        Assert.Equal(smallers + 1, Scores.smallersDestroyed);
    }

    [Fact]
    public void AnObstacleFreesTheSatelliteThatEndsTheRun()
    {
        // hit is left over from an earlier run; the new Player clears it.
        Player.hit = true;
        Engine.Load("RunScene");
        Step(100);
        Assert.False(Player.hit);

        // The cap, 10 s, makes a run that never ends fail instead of looping.
        for (int i = 0; i < 500 && !RunManager.manager.gameover; i++)
        {
            Step();
        }

        Assert.Contains("hit", output.ToString());
        Assert.Empty(All<Player>());
        Assert.Contains(All<ParticleSystem>(), p => p.gameObject.name == "Blood(Clone)");
        Step();
        Assert.True(RunManager.manager.transform.FindChild("GameOver").renderer.enabled);
        Press();
        Assert.Equal("RunScene", Application.loadedLevelName);
        Step(100);
        Press();
        Assert.Equal("End", Application.loadedLevelName);
    }

    [Fact]
    public void EndShowsTheScoreDigitsAndXButtonReturnsToTheMenu()
    {
        Scores.shipsDestroyed = 347;
        Scores.planetsDestroyed = 12;
        Scores.smallersDestroyed = 5;
        Engine.Load("End");
        Step();
        // A digit's cell sits at its value × 0.078125 along x; adding 0.5 before the cast rounds,
        // e.g. 0.546875 gives 7.
        int[] digits = All<Number>().Select(n => (int)(n.renderer.material.mainTextureOffset.x / 0.078125f + 0.5f)).ToArray();

        // Ships 347 give 3, 4, 7; planets 12 show 2 in their one cell; smallers 5 give 0, 0, 5.
        Assert.Equal(new[] { 3, 4, 7, 2, 0, 0, 5 }, digits);
        Press();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
