/*
 * Pools rank effects: SetRankEffect reuses a disabled effect from effectPool or instantiates the
 * prefab under this panel, and RemoveEffect disables an effect and returns it to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectPanel : GUIPanel 
{
	[SerializeField]
	RankEffect effectPrefab;

	List<RankEffect> effectPool=new List<RankEffect>();
	List<RankEffect> activeEffect=new List<RankEffect>();

	public void SetRankEffect(int rank,Vector3 screenPos)
	{
		var effect=getOrCreateEffect();
		effect.Init(rank);
		effect.transform.localPosition = screenPos;
	}

	RankEffect getOrCreateEffect()
	{
		RankEffect e=null;
		if(effectPool.Count>0)
		{
			e=effectPool[0];
			effectPool.RemoveAt(0);
			e.gameObject.SetActive(true);
		}
		else
		{
			e = Instantiate(effectPrefab);
			e.transform.SetParent(transform);
			// Resets scale after parenting, since SetParent keeps world scale by default.
			e.transform.localScale=Vector3.one;
		}
		activeEffect.Add(e);
		return e;
	}

	public void RemoveEffect(RankEffect e)
	{
		activeEffect.Remove(e);
		effectPool.Add(e);
		e.gameObject.SetActive(false);
	}
}
