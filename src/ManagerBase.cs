/*
 * Base for singleton managers that react to game state changes. Awake registers this instance's
 * Awake, Start and End hooks for Title, InGame and Result with GameEventSender. Subclasses
 * override only the hooks they need and must call base.Awake.
 */
using UnityEngine;
using MyUtil;

public class ManagerBase<T> : SingletonMonoBehaviour<T> where T : SingletonMonoBehaviour<T> {

	protected override void Awake()
    {
        base.Awake();

		// A duplicate instance returns here before registering, so only the singleton receives
		// state events.
		if (!CheckInstance ()) {
			return;
		}


        GameEventSender.Instance.SetAwakeEvent(GameState.Title, AwakeTitle);
		GameEventSender.Instance.SetAwakeEvent(GameState.InGame, AwakeInGame);
        GameEventSender.Instance.SetAwakeEvent(GameState.Result , AwakeResult);

		GameEventSender.Instance.SetStartEvent(GameState.Title, StartTitle);
		GameEventSender.Instance.SetStartEvent(GameState.InGame, StartInGame);
        GameEventSender.Instance.SetStartEvent(GameState.Result , StartResult);

		GameEventSender.Instance.SetEndEvent(GameState.Title, EndTitle);
		GameEventSender.Instance.SetEndEvent(GameState.InGame, EndInGame);
        GameEventSender.Instance.SetEndEvent(GameState.Result , EndResult);

	}

    protected virtual void Start()
    {
        
    }

	protected virtual void Update()
    {
        
    }
	protected virtual void AwakeTitle() {
	}
	protected virtual void AwakeInGame() {
	}
	protected virtual void AwakeResult() {
	}

	protected virtual void StartTitle() {
	}
	protected virtual void StartInGame() {
	}
	protected virtual void StartResult() {
	}

	protected virtual void EndTitle() {
	}
	protected virtual void EndInGame() {
	}
	protected virtual void EndResult() {
	}

}
