/*
 * Finds the GUIPanels in the scene at Awake, recenters and deactivates them, and indexes them by
 * concrete type, so callers open, close or fetch a panel by its type. Open and Close switch the
 * panel's GameObject on or off, call its OnOpen or OnClose hook, and keep a list of open panels in
 * opening order.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIManagerBase<TYPE>: ManagerBase<TYPE> where TYPE : ManagerBase<TYPE>{


	GUIPanel [] panels;
	Dictionary<System.Type , GUIPanel> panelDic;
    List<GUIPanelBase> OpenGUIPanelStack = new List<GUIPanelBase>();


    public GUIManagerBase()
    {
    }

	protected override void Awake ()
    {
		base.Awake ();
		GetPanels ();
		InitPanels ();
		InitDic ();
	}

	void GetPanels(){
		// FindObjectsOfType returns only active objects by default, so a panel must be active when
		// the scene loads to be registered.
		panels = FindObjectsOfType<GUIPanel> ();
	}

	void InitPanels(){
		foreach (GUIPanel p in panels) {
			



            p.gameObject.transform.localPosition = Vector3.zero;

            p.gameObject.SetActive (false);


		}
	}

	void InitDic(){
		panelDic = new Dictionary<System.Type, GUIPanel> ();
		foreach (GUIPanel p in panels) {

			// Each panel type may appear only once in the scene; a second instance of the same
			// type makes Add throw.
			panelDic.Add (p.GetType (), p);

		}
	}












	public T Open<T>() where T : GUIPanel
    {
		if (panelDic.ContainsKey (typeof(T))) {

			GUIPanel panel = panelDic [typeof(T)];

			panel.gameObject.SetActive (true);

			panel.OnOpen ();
            OpenGUIPanelStack.Add(panel);
            return (T)panel ;
		} else {
			Debug.LogError ("Panel Not Found : " + typeof(T).Name);

			return null ;
		}

	}




	public void Close(GUIPanel _panel){
		if (panelDic.ContainsKey (_panel.GetType ())) {

			GUIPanel panel = panelDic [_panel.GetType()];

			// Closing a panel that is already closed only logs an error; OnClose still runs and
			// the panel is still deactivated.
			if (!panel.gameObject.activeSelf) {
				Debug.LogError ("オープンしていないパネルをクローズしています :" + _panel.name);
			}
			panel.OnClose ();

			panel.gameObject.SetActive (false);
            OpenGUIPanelStack.Remove(panel);

        } else {
			Debug.LogError ("Panel Not Found : " + _panel.name);
		}



	}


	public void Close<T>() where T : GUIPanel{
		if (panelDic.ContainsKey (typeof(T))) {

			GUIPanel panel = panelDic [typeof(T)];

			if (!panel.gameObject.activeSelf) {
				Debug.LogError ("オープンしていないパネルをクローズしています :" + panel.name);
			}

			panel.OnClose ();

			panel.gameObject.SetActive (false);
            OpenGUIPanelStack.Remove(panel);
            
		} else {
			Debug.LogError ("Panel Not Found : " + typeof(T).Name);
		}



	}

	/// <summary>
	/// Returns the registered panel without opening or closing it.
	/// </summary>
	public T GetPanel<T>() where T : GUIPanel {
		if (panelDic.ContainsKey (typeof(T))) {

			GUIPanel panel = panelDic [typeof(T)];


			return (T)panel;
		} else {
			Debug.LogError ("Panel Not Found : " + typeof(T).Name);

			return null;
		}

	}

	public bool IsOpen<T>()where T : GUIPanel{
		if (panelDic.ContainsKey (typeof(T))) {

			GUIPanel panel = panelDic [typeof(T)];


			return panel.gameObject.activeSelf;
		} else {
			Debug.LogError ("Panel Not Found : " + typeof(T).Name);

			return false;
		}
	}


    private void OnBackKeyDown()
    {
        OpenGUIPanelStack[OpenGUIPanelStack.Count - 1].OnBackKeyDown();
    }


}
