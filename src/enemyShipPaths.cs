/// <summary>
/// Six ship paths; LevelManager picks each new ship's path at random.
/// </summary>
public enum enemyShipPaths
{
    horizontal,
    horizontal_fast,
    down,
    up,
    down_fast,
    up_fast
}
