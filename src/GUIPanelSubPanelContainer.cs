/*
 * Collects child sub-panels on Awake, indexes them by their concrete type, then hides and
 * recentres them. After that, callers open, close or fetch a sub-panel by its type.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class GUIPanelSubPanelContainer<SubPanelType> : GUIPanel 
	where SubPanelType:SubPanelBase
{

	SubPanelType[] subPanels;
	Dictionary<System.Type,SubPanelType> subPanelDic;

	protected virtual void Awake()
	{
		subPanels=GetComponentsInChildren<SubPanelType>();
		initSubPanels();
	}
	
	void initSubPanels()
	{
		subPanelDic=new Dictionary<System.Type,SubPanelType>();
		foreach(var sub in subPanels)
		{
			// Dictionary.Add throws if two children share a concrete type, so each sub-panel type
			// may appear only once.
			subPanelDic.Add(sub.GetType(),sub);
		}
		foreach(var sub in subPanels)
		{
			sub.transform.localPosition=Vector3.zero;
			sub.gameObject.SetActive(false);
		}
	}

	public T OpenSubPanel<T>() where T :SubPanelType
	{
		// Throws KeyNotFoundException when no child of exactly type T was collected.
		var sub = subPanelDic[typeof(T)];
		sub.OnOpen();
		return (T)sub;
	}

	public T CloseSubPanel<T>() where T : SubPanelType
	{
		var sub = subPanelDic[typeof(T)];
		sub.OnClose();
		return (T)sub;
	}

	public T GetSubPanel<T>() where T : SubPanelType
	{
		var sub = subPanelDic[typeof(T)];
		return (T)sub;
	}

	public void CloseAllSubPanel()
	{
		foreach(var v in subPanelDic)
		{
			v.Value.OnClose();
		}
	}
}
