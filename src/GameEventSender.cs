using UnityEngine;
using MyUtil;

/// <summary>
/// Keeps one Awake, Start and End handler chain per GameState, indexed by the enum value. There are
/// 4 slots, so GameState must stay within 0 to 3.
/// </summary>
public class GameEventSender : SingletonMonoBehaviour<GameEventSender> {


    public delegate void GameEvent();
	GameEvent [] gameStateAwakeEvent = new GameEvent[4];
	GameEvent [] gameStateStartEvent = new GameEvent[4];
	GameEvent [] gameStateEndEvent = new GameEvent[4];

	public void OnGameStateInit(GameState state){

		// Called without a null check, so a state with no registered Awake or Start handler throws
		// here.
		gameStateAwakeEvent [(int)state]();
		gameStateStartEvent [(int)state]();
		
	}

	public void OnGameStateEnd(GameState state){
		if (gameStateEndEvent [(int)state] != null) {
			gameStateEndEvent [(int)state] ();
		}
	}

	public void SetAwakeEvent(GameState state , GameEvent gameEvent){
		gameStateAwakeEvent [(int)state] += gameEvent; 
	}
	public void SetStartEvent(GameState state , GameEvent gameEvent){
		gameStateStartEvent [(int)state] += gameEvent; 
	}
	public void SetEndEvent(GameState state , GameEvent gameEvent){
		gameStateEndEvent [(int)state] += gameEvent; 
	}
	public void RemoveEvent(GameState state , GameEvent gameEvent){
		gameStateAwakeEvent [(int)state] -= gameEvent; 
		gameStateStartEvent [(int)state] -= gameEvent; 
		gameStateEndEvent [(int)state] -= gameEvent; 
	}

}
