/*
 * Runs typing during play. Each frame in the InGame state it reads the typed characters and passes
 * them one at a time to WordMgr. It then counts each one as a correct key or a miss and updates
 * the combo, sounds and combo display. WordMgr reports lock-on, per-key updates and completion
 * through callbacks set in Start. Those callbacks drive TypePanel and score each finished word
 * from the stats gathered since its lock-on. GetScoreData combines these counters with DirectorMgr
 * values into the final result.
 */
using System.Collections.Generic;
using UnityEngine;

public class TypeMgr : ManagerBase<TypeMgr>
{
	WordMgr wordMgr;
	TypePanel typePanel;

	// ゲーム上の変数
	int comboCnt = 0;
	int maxCombo = 0;
	int destroyCnt = 0;
	int collectKeyCnt = 0;
	int missKeyCnt = 0;
	/// <summary>
	/// Stats for the locked-on word: initWordScore resets them on lock-on, and calcWordScore reads
	/// them when the word completes.
	/// </summary>
	float targetWordStartTime;
	int targetWordMissCnt;
	int targetWordCorrectCnt;

	protected override void AwakeInGame ()
	{
		base.AwakeInGame ();

		comboCnt = 0;
		maxCombo = 0;
		destroyCnt = 0;
		collectKeyCnt = 0;
		missKeyCnt = 0;
		// Pushes the reset combo to the display.
		GUIManagerEx.Instance.GetPanel<GamePanel> ().SetCombo (comboCnt);
	}


	protected override void EndInGame ()
	{
		base.EndInGame ();
		wordMgr.ClearAllWord ();
		typePanel.ClearAllWord ();
	}

	protected override void Start ()
	{
		wordMgr = new WordMgr ();

		// wordMgr and typePanel are created here, so Update depends on Start having run.
		wordMgr.onTypeUpdate = onUpdateInput;
		wordMgr.onCompleteTarget = onCompleteInput;
		wordMgr.onLockonTarget = onLockOnTarget;
		wordMgr.onCancelLockon = onCancelLockon;
		typePanel = GUIManagerEx.Instance.GetPanel<TypePanel> ();
		GUIManagerEx.Instance.Open<TypePanel> ();
	}

	public WordFrame SetWordFrame (EnemyBase targetEnemy)
	{
		var word = wordMgr.setWordFrame ();
		word.id = typePanel.CreateTypeWindow (word, targetEnemy);
		return word;
	}

	List<WordFrame> getWordFrame ()
	{
		return wordMgr.activeWordAry;
	}

	protected override void Update ()
	{
		base.Update ();

		if (GameMgr.Instance.state != GameState.InGame) {
			return;
		}
		string key = Input.inputString;

		// Backspace cancels the lock-on and ignores the other keys typed in that frame.
		if(Input.GetKeyDown(KeyCode.Backspace)){
			wordMgr.cancelLockOn();
		} else {
			if (!DirectorMgr.Instance.CanInputKey) {
				return;
			}

			if (key != string.Empty) {
				// inputString can hold several characters in one frame. Each goes separately; code
				// 1 counts as correct and any other value as a miss.
				for (int i = 0; i < key.Length; i++) {
					int code = wordMgr.inputKey (key [i].ToString ());
					if (code == 1) {
						inputWordCollect ();
					} else {
						inputWordMiss ();
					}
				}
			}
		}
	}

	void onUpdateInput (int id, bool isCollect)
	{
		typePanel.UpdateType (id, isCollect);
	}

	void onCompleteInput (int id)
	{
		calcWordScore (id);
		typePanel.OnCompleteType (id);
		destroyCnt++;
	}

	void onLockOnTarget (int id)
	{
		initWordScore ();
		typePanel.OnLockOn (id);
	}

	void onCancelLockon (int id)
	{
		typePanel.CancelLockOn (id);
	}

	public bool IsRemainWordHas ()
	{
		return wordMgr.activeWordAry.Count != 0;
	}

	void initWordScore ()
	{
		targetWordCorrectCnt = 0;
		targetWordMissCnt = 0;
		targetWordStartTime = Time.time;
	}

	void inputWordCollect ()
	{
		targetWordCorrectCnt++;
		comboCnt++;
		maxCombo = Mathf.Max (maxCombo, comboCnt);
		collectKeyCnt++;
		SoundEffectMgr.Instance.SetTypeSound (comboCnt);
		GUIManagerEx.Instance.GetPanel<GamePanel> ().SetCombo (comboCnt);
	}

	void inputWordMiss ()
	{
		targetWordMissCnt++;
		missKeyCnt++;
		comboCnt = 0;
		SoundEffectMgr.Instance.SetTypeMissSound ();
		GUIManagerEx.Instance.GetPanel<GamePanel> ().SetCombo (comboCnt);
	}

	void calcWordScore (int id)
	{
		float totalWordTime = Time.time - targetWordStartTime;
		bool noMiss = targetWordMissCnt == 0;
		// Example: 10 correct keys in 2.5 s gives 4.0, so 4 stars. Three misses subtract
		// ceil(1.5)=2, leaving 2. The result never drops below 0.
		float score = (float)targetWordCorrectCnt / totalWordTime;
		int star = (int)score;
		star = Mathf.Min (star, 4);
		star -= Mathf.CeilToInt (targetWordMissCnt / 2f);
		star = Mathf.Max (0, star);
		var wordPos = typePanel.GetWordPos (id);
		GUIManagerEx.Instance.GetPanel<EffectPanel> ().SetRankEffect (star, wordPos);
		// Only 4 and 3 stars add time, and 3 or more plays the good sound.
		if (star == 4) {
			DirectorMgr.Instance.AddGameTime (1.5f);
		} else if (star == 3) {
			DirectorMgr.Instance.AddGameTime (0.5f);
		}
		if (star >= 3) {
			SoundEffectMgr.Instance.Set (SEType.GOOD);
		} else {
			SoundEffectMgr.Instance.Set (SEType.BAD);
		}
		DirectorMgr.Instance.CompleteInput (comboCnt, star);
	}

	public ScoreData GetScoreData ()
	{
		var result = new ScoreData ();
		result.Score = DirectorMgr.Instance.CurrentScore;
		result.Floor = DirectorMgr.Instance.Floor;
		result.PlayTime = DirectorMgr.Instance.PlayTime;
		result.DestroyNum = destroyCnt;
		// A fraction from 0 to 1, set to 0 when no key has been counted. For example, 90 correct
		// and 10 misses gives 0.9.
		result.CollectPercent = collectKeyCnt + missKeyCnt == 0 ? 0 : (float)collectKeyCnt / (collectKeyCnt + missKeyCnt);
		result.Speed = collectKeyCnt / result.PlayTime;
		result.MaxCombo = maxCombo;
		return result;
	}
}
