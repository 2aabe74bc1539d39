// What the player destroyed in this game, shown by End.
public static class Scores
{
    public static int shipsDestroyed;
    public static int planetsDestroyed;
    public static int smallersDestroyed;

    public static void AddShip()
    {
        shipsDestroyed++;
    }

    public static void AddPlanet()
    {
        planetsDestroyed++;
    }

    public static void AddSmaller()
    {
        smallersDestroyed++;
    }
}
