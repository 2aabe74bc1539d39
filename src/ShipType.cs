/// <summary>
/// Ship kinds; values 1 to 3 are planets, each with its icon.
/// </summary>
public enum ShipType
{
    satellite,
    planet_red,
    planet_blue,
    planet_green
}
