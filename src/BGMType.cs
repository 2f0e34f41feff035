/// <summary>
/// BGMの種類
/// </summary>
public enum BGMType
{
    /// <summary>
    /// Members are numbered from zero in declaration order, so reordering changes their values.
    /// </summary>
    Title,
    InGame,
    GameOver,
    GameClear
}
