using UnityEngine;

/// <summary>
/// Takes part in the game state events with no handlers of its own.
/// </summary>
public class PlayerMgr : ManagerBase<PlayerMgr> {

	

}
