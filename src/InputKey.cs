/// 入力キー
public enum InputKey
{
    Left,   //左移動
    Right,  //右移動
    Up,     //上移動  
    Down,   //下移動
    Jump,   //ジャンプ
    Shot,   //弾を発射
    Accel,  //加速
    Eject,  //射出

    /// <summary>
    /// Keep this last: its value, 8, equals the number of keys above.
    /// </summary>
    MAX_NUMBER  //キー総数
}
