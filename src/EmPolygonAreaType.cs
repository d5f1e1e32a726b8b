/// <summary>
/// Definition of a polygon's area type
/// </summary>
public enum EmPolygonAreaType
{
    /// <summary>
    /// Monster's path to fly
    /// </summary>
    enemyPath = 0,

    /// <summary>
    /// Accessible area for hero
    /// </summary>
    road = 1,

    /// <summary>
    /// Accessible area for monster who obey path
    /// </summary>
    moveable = 2,

    /// <summary>
    /// Public inaccessible area for everybody
    /// </summary>
    inaccessible = 3,
}
