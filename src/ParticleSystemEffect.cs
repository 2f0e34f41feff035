/*
 * Plays all child particle systems when the effect is taken from the pool and stops them when it
 * is returned. Awake caches the systems once. Init sets lifeTime from the first system's duration
 * before base.Init, because the timer coroutine started there reads lifeTime.
 */
using UnityEngine;

/// <summary>
/// パーティクルシステムを使うエフェクト
/// </summary>
public class ParticleSystemEffect : EffectBase
{


    //子に付いているパーティクルシステムの配列
    private ParticleSystem[] particles;

    protected override void Awake()
    {
        base.Awake();
        // アタッチされているパーティクルシステムを取得
        particles = GetComponentsInChildren<ParticleSystem>();
    }

    // 初期化処理
    public override void Init()
    {
        // 全てのパーティクルシステムを再生する
        foreach (ParticleSystem particle in particles)
        {
            particle.Play();
        }

        // 再生時間から、破棄タイミングを決める
        lifeTime = particles[0].duration;

        // 初期化
        base.Init();
    }

    // 破棄時の処理
    protected override void OnDestroyEffect()
    {
        // 全てのパーティクルシステムを停止する
        foreach (ParticleSystem particle in particles)
        {
            particle.Stop();
        }

        base.OnDestroyEffect();
    }


}
