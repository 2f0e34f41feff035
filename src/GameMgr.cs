/*
 * Holds the current GameState and switches it through GameEventSender; Start caps the frame rate
 * and then enters Title.
 */
using UnityEngine;
using MyUtil;

public class GameMgr : SingletonMonoBehaviour<GameMgr>
{


	public GameState state { get; private set;}

	void Start()
	{
		Application.targetFrameRate = 60;

		OnInitTitle();
	}

	public void OnInitTitle()
	{
		SetState(GameState.Title);
	}

	public void OnInitGame()
	{
		
		SetState(GameState.InGame);
	}

	public void OnInitResult()
	{
		
		SetState(GameState.Result);
	}

	void SetState(GameState nextState)
	{
		// A request for the current state is ignored. The state is assigned only after the new
		// state's handlers run, so those handlers still read the old state.
		if (state != nextState) {
			GameEventSender.Instance.OnGameStateEnd (state);
			GameEventSender.Instance.OnGameStateInit (nextState);
			state = nextState;
		}
	}


}
