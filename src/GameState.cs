using UnityEngine;

/// <summary>
/// ゲーム状態
/// </summary>
public enum GameState
{
	None,
	Title,
	InGame,
	Result,
    /// <summary>
    /// Keep this last: its value, 4, equals the number of states before it.
    /// </summary>
    MAX_NUMBER
}
