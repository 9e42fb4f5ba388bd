/// <summary>
/// Serializable enum of three behaviours for when a pool is exceeded: Ignore, StopSpawning, ReUse.
/// </summary>
[System.Serializable]
public enum PoolExceededMode
{
    Ignore,
    StopSpawning,
    ReUse
}
