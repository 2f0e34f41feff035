/*
 * Panel base whose CloseSelf asks GUIManagerEx to close this panel.
 */
using UnityEngine;

[System.Serializable]
public class GUIPanel : GUIPanelBase
{
	protected void CloseSelf()
	{
		GUIManagerEx.Instance.Close(this);
	}
}
