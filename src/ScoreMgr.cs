/*
 * Adds up a score that resets to zero each time InGame starts.
 */
using UnityEngine;

public class ScoreMgr : ManagerBase<ScoreMgr> {


	public int Score { get; private set; }


	protected override void StartInGame()
	{
		base.StartInGame();

		Score = 0;
	}

	public void AddScore(int addNum)
	{
		Score += addNum;
	}
}
