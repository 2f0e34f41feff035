/*
 * Base for pooled effects: each Init from the pool starts a coroutine that waits lifeTime seconds
 * and then hands the effect back to EffectMgr, unless the object is already inactive by then.
 * Subclasses may change lifeTime before calling base.Init.
 */
using UnityEngine;
using System.Collections;

public class EffectBase : PooledClassBase
{
    [SerializeField]
    protected float lifeTime = 1f;   // 寿命

    // 初期化処理
    // プールから取得されるたびに初期化する
    public override void Init()
    {
        base.Init();
        // 時間経過で破棄されるコルーチンスタート(StartCoroutineはBaseクラスを継承しているので使える)
        StartCoroutine(DestroyAtEndOfLife());
    }

    // 寿命に応じて破棄するコルーチン
    protected virtual IEnumerator DestroyAtEndOfLife()
    {
        // 寿命分待機
        yield return new WaitForSeconds(lifeTime);

        // エフェクトを破棄
        OnDestroyEffect();
    }

    // 破棄時の処理
    protected virtual void OnDestroyEffect()
    {
        // 有効でないなら処理しない
        if (!gameObject.activeSelf) return;

        // プールに戻す
        // pool内のRemoveメソッドをふって、戻している
        EffectMgr.Instance.Remove(this);
    }
}
