/*
 * Sub-panel shown and hidden by activating its object, with IsOpen following OnOpen and OnClose.
 * When the parent panel opens, it closes the sub-panel and resets it to the origin.
 */
using UnityEngine;

public class SubPanelBase : MonoBehaviour 
{
	public bool IsOpen
	{get;private set;}

	public virtual void OnOpenParentPanel()
	{
		//サブパネルを閉じて、初期位置にもどす
		IsOpen=false;
		this.gameObject.SetActive(false);
		this.transform.localPosition=Vector3.zero;
	}

	public virtual void OnCloseParentPanel()
	{
	}
	
	public virtual void OnOpen()
	{
		IsOpen=true;
		this.gameObject.SetActive(true);
	}

	public virtual void OnClose()
	{
		IsOpen=false;
		this.gameObject.SetActive(false);
	}

	protected void OnClickSound()
	{
		
	}
}
