using UnityEngine;

// 着弾したときのエフェクト
public class HitEffect : EffectBase
{
}
