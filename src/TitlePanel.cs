/*
 * Title screen that shows the title camera while open and hides it on close. The first tap starts
 * the game, and later taps are ignored until the panel reopens. A separate button toggles
 * fullscreen.
 */
using UnityEngine;

public class TitlePanel : GUIPanel 
{
    TitleCamera titleCamera;
    bool StopButtonPress;

    void Awake()
    {
        titleCamera = FindObjectOfType<TitleCamera>();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        StopButtonPress = false;
        titleCamera.gameObject.SetActive(true);
    }

    public override void OnClose()
    {
        base.OnClose();
        titleCamera.gameObject.SetActive(false);
    }

    public void OnTapTitlePanel()
    {
        if(!StopButtonPress)
        {
            StopButtonPress = true;
            GameMgr.Instance.OnInitGame();
        }
    }

    public void OnPressFullScreenButton()
    {
        Screen.fullScreen = !Screen.fullScreen;
    }
}
