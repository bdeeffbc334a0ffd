/// <summary>
/// Lists the two obstacle spawn modes, Challenge and Versus.
/// </summary>
public enum ObstacleSpawnType {Challenge,Versus}
