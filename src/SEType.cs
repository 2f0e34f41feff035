using UnityEngine;

/// <summary>
/// SEの種類
/// </summary>
public enum SEType
{
    /// <summary>
    /// HIMEI0 to HIMEI5 are consecutive, holding values 0 to 5 in order.
    /// </summary>
    HIMEI0, //ヒメイ
    HIMEI1, //ヒメイ
    HIMEI2, //ヒメイ
    HIMEI3, //ヒメイ
    HIMEI4, //ヒメイ
    HIMEI5, //ヒメイ
    BAD,    //ブブー
    GOOD,   //ピンポーン
    DOOR_OPEN, //ドア開く
    WHISTLE,    //笛
    LEVEL_UP    //レベルアップ
}
