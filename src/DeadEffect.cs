using UnityEngine;

// 消滅したときのエフェクト
public class DeadEffect : ParticleSystemEffect
{
}
