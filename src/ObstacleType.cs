/// <summary>
/// Obstacle kinds; Scenes builds one prefab per value, named after it.
/// </summary>
public enum ObstacleType
{
    house,
    skyscrap
}
