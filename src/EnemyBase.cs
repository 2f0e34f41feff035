/*
 * A pooled enemy that, on Init, turns about Y to face the main camera and plays a random idle
 * STATE. When its word is typed, it plays a random death STATE and spawns a DeadEffect and a
 * random HimeiIndexs sound. Three seconds later it removes itself through EnemyMgr and reports the
 * kill to DirectorMgr.
 */
using UnityEngine;
using System.Collections;

public class EnemyBase : PooledClassBase
{
    Animator anim;

    static SEType[] HimeiIndexs = new SEType[] {
        SEType.HIMEI0,
        SEType.HIMEI1,
        SEType.HIMEI2,
        SEType.HIMEI3,
        SEType.HIMEI4,
        SEType.HIMEI5,
    };

    protected override void Awake()
    {
        base.Awake();
        anim=GetComponent<Animator>();
    }

    public override void Init()
    {
        base.Init();
        lookForCamera();
        SetIdle();
    }

    void lookForCamera()
    {
        var cam=CameraMgr.Instance.MainCamera;
        var dir=cam.transform.position-transform.position;
        // Atan2(x, z) gives the heading measured from +Z, so a camera straight along +X yields 90
        // degrees.
        var rotY=Mathf.Atan2(dir.x,dir.z)*Mathf.Rad2Deg;
        var angles = transform.eulerAngles;
        angles.y=rotY;
        transform.eulerAngles = angles;
    }

    public void OnTypeUpdated()
    {
    }

    public void OnTypeComplete()
    {
        SetDead();

        StartCoroutine(coroutineDeadLater());
        EffectMgr.Instance.Set<DeadEffect>(transform.position,transform.rotation);

        var r = Random.Range(0, HimeiIndexs.Length);
        SoundEffectMgr.Instance.Set(HimeiIndexs[r]);
    }

    IEnumerator coroutineDeadLater()
    {
        yield return new WaitForSeconds(3f);
        EnemyMgr.Instance.Remove(this);
        DirectorMgr.Instance.OnKilledEnemy();
    }

    void SetIdle()
    {
        // Integer Random.Range excludes its max, so idle states are 10 to 16 and death states 100
        // to 103.
        var r = Random.Range(10, 17);
        anim.SetInteger("STATE", r);
    }

    void SetDead()
    {
        var r = Random.Range(100, 104);
        anim.SetInteger("STATE", r);
    }
}
