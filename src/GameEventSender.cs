/*
 * Lets managers register handlers for each state and lets GameMgr fire them: entering a state runs
 * its Awake chain and then its Start chain, and leaving it runs its End chain.
 */
using UnityEngine;
using MyUtil;

/// <summary>
/// Keeps one Awake, Start and End handler chain per GameState, indexed by the enum value, with one
/// slot for each state before MAX_NUMBER.
/// </summary>
public class GameEventSender : SingletonMonoBehaviour<GameEventSender> {


    public delegate void GameEvent();
	GameEvent [] gameStateAwakeEvent = new GameEvent[(int)GameState.MAX_NUMBER];
	GameEvent [] gameStateStartEvent = new GameEvent[(int)GameState.MAX_NUMBER];
	GameEvent [] gameStateEndEvent = new GameEvent[(int)GameState.MAX_NUMBER];

	public void OnGameStateInit(GameState state){

		// Both chains need at least one handler for the state before it is entered; ManagerBase
		// registers them for Title, InGame and Result.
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
	/// <summary>
	/// Removes the handler from all three chains of the state; a handler that was never added
	/// leaves a chain unchanged.
	/// </summary>
	public void RemoveEvent(GameState state , GameEvent gameEvent){
		gameStateAwakeEvent [(int)state] -= gameEvent; 
		gameStateStartEvent [(int)state] -= gameEvent; 
		gameStateEndEvent [(int)state] -= gameEvent; 
	}

}
