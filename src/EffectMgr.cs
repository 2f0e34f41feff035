/*
 * Pools EffectBase objects through PoolMgrBase and adds no behavior of its own.
 */
using UnityEngine;
using MyUtil;

public class EffectMgr : PoolMgrBase<EffectBase,EffectMgr> {

}
