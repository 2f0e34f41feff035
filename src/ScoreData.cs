using UnityEngine;

/// <summary>
/// スコアのデータ
/// </summary>
public struct ScoreData
{
    /// <summary>
    /// As a struct, assignment copies all fields, and default leaves every field zero.
    /// </summary>
    public int Score;   //スコア
    public int Floor;   //床
    public float PlayTime; //プレイ時間
    public int DestroyNum;  //破壊数
    public float CollectPercent;    //コレクト率
    public float Speed; //スピード
    public int MaxCombo;    // 最大コンボ数
}
