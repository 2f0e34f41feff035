/*
 * Spawns and tracks instances of PooledClass prefabs for a singleton manager. Depending on
 * isUsePool, it uses a PoolManager pool named after PooledClass or plain Instantiate and Destroy.
 * A prefab is chosen by index, by concrete type or directly. Each spawn is positioned, has Init
 * called, and is counted in CurrentSpawnedNum and objectList until Remove or RemoveAll.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;
using System;
using MyUtil;

public class PoolMgrBase<PooledClass,T>:ManagerBase<T> where PooledClass : PooledClassBase where T : ManagerBase<T> {

	[SerializeField]
	protected PooledClass[]prefabs;

	/// <summary>
	/// Every manager with the same PooledClass type uses the same pool name.
	/// </summary>
	string POOL_NAME = typeof(PooledClass).Name;


	Dictionary<System.Type,PooledClass> prefabDic;

	protected List<PooledClass> objectList;

	[SerializeField]bool isUsePool = true;

	public int CurrentSpawnedNum{get;private set;}

	protected override void Awake () {

		base.Awake ();

		if (isUsePool) {
			PoolManager.Pools.Create (POOL_NAME);
		}
		objectList = new List<PooledClass> ();

		initDic ();

		CurrentSpawnedNum = 0;
	}

	void initDic(){
		prefabDic = new Dictionary<System.Type, PooledClass> ();

		foreach (PooledClass p in prefabs) {
			// Prefabs are keyed by concrete type; a second prefab of the same type can still be
			// spawned by index but not by Set<U>.
			if (prefabDic.ContainsKey (p.GetType ())) {
				Debug.LogError ("Dictionary key is already exists : "+p.GetType());
				continue;
			}
			prefabDic.Add (p.GetType (), p);
		}
	}



	public PooledClass Set(int index , Vector3 pos,Quaternion rot){
		if (index < 0 || index >= prefabs.Length) {
			Debug.LogError ("index out of range " + index + " / " + prefabs.Length);
			return null;
		}
		return Set (prefabs [index], pos, rot);
	}
	public PooledClass Set<U>(Vector3 pos,Quaternion rot) where U : PooledClass{
		if (prefabDic.ContainsKey (typeof(U))) {
			PooledClass pc = prefabDic [typeof(U)];
			return Set (pc, pos, rot);
		} else {
			Debug.LogError ("Not Found : " + typeof(U).Name);
			return null;
		}
	}
	public PooledClass Set(PooledClass pooledPrefab,Vector3 pos,Quaternion rot){

		PooledClass pc;
		if (isUsePool) {
			pc = PoolManager.Pools[POOL_NAME].Spawn (pooledPrefab.transform).GetComponent<PooledClass>();
		} else {
			pc = Instantiate (pooledPrefab);
		}
		pc.transform.position = pos;
		pc.transform.rotation = rot;

		// Init runs on every spawn, after position and rotation are applied.
		pc.Init ();

		objectList.Add (pc);
		CurrentSpawnedNum++;
		return pc;
	}

	public virtual void Remove(PooledClass pooledObj){

		// The count drops on every call, so each spawned object must be removed exactly once.
		CurrentSpawnedNum--;
		objectList.Remove (pooledObj);

		if (isUsePool) {
			PoolManager.Pools [POOL_NAME].Despawn (pooledObj.transform);
		} else {
			Destroy (pooledObj.gameObject);
		}


	}

	protected virtual void RemoveAll(){
		foreach (PooledClass p in objectList) {
			if (isUsePool) {
				PoolManager.Pools [POOL_NAME].Despawn (p.transform);
			} else {
				Destroy (p.gameObject);
			}
		}
		// The count is set to zero rather than decremented, so it matches the cleared list.
		CurrentSpawnedNum = 0;
		objectList.Clear ();
	}

}
