/*
 * Opens and closes the game's panels on state changes. Title start opens the title and effect
 * panels. Title end opens the game panel and closes the title panel 1.5 seconds later, so the two
 * overlap. The result panel stays open for the whole result state.
 */
using UnityEngine;
using System.Collections;

public class GUIManagerEx : GUIManagerBase<GUIManagerEx> {

    public Camera GUICamera;


    public GUIManagerEx()
    {
    }
   
    protected override void StartTitle()
    {
        base.StartTitle();
        Open<TitlePanel>();
		Open<EffectPanel> ();
    }

    protected override void EndTitle()
    {
        base.EndTitle();
        Open<GamePanel>();

		StartCoroutine (coroutineCloseTitlePanelLater ());
    }

	IEnumerator coroutineCloseTitlePanelLater(){
		yield return new WaitForSeconds (1.5f);

		Close<TitlePanel> ();
	}

	protected override void StartInGame ()
    {
		base.StartInGame ();


	}


    protected override void EndInGame()
    {
        base.EndInGame();
        Close<GamePanel>();
    }

    protected override void StartResult()
    {
        base.StartResult();
        Open<ResultPanel>();
    }


    protected override void EndResult()
    {
        base.EndResult();
        Close<ResultPanel>();
    }

}
