/*
 * Runs one play session: the countdown, the score, the floor counter and the door transitions
 * between areas. On entering InGame it resets its state and runs an intro coroutine. That
 * coroutine waits for Space before it enables input, opens the door and places the camera and
 * enemies. Each frame the countdown runs only while TypeMgr reports remaining words, and when it
 * reaches zero the game moves to Result. When EnemyMgr reports every enemy killed, a coroutine
 * closes the door, advances the floor and level, and opens the next area.
 */
using UnityEngine;
using System.Collections;
using MyUtil;
using PathologicalGames;

public class DirectorMgr : ManagerBase<DirectorMgr> {

    private const float DoorMoveTime = 0.6f;


    const float GameDuration = 60;


	int clearedStageCnt = 1;

    int level;

    public int Level
    {
        get { return level; }
    }

    public int Floor
    {
        get { return clearedStageCnt; }
    }

	bool canInputKey;
	public bool CanInputKey{
		get{ return canInputKey; }
	}

	protected override void StartInGame ()
    {
		base.StartInGame ();

		initScoreData ();
		initTimeData ();

        level = 0;
		clearedStageCnt = 1;

        GUIManagerEx.Instance.GetPanel<GamePanel>().SetClearedStage(clearedStageCnt);
        
		canInputKey = false;

		StartCoroutine(coroutineTitleDirection());
	}

	protected override void Update ()
    {
		base.Update ();

		updateGameTime ();

	}

	IEnumerator coroutineTitleDirection(){

		yield return new WaitForSeconds (1.5f);

		GUIManagerEx.Instance.GetPanel<GamePanel> ().SetExplainActive (true);

		yield return new WaitUntil (() => Input.GetKeyDown (KeyCode.Space));


		GUIManagerEx.Instance.GetPanel<GamePanel> ().SetExplainActive (false);


        yield return new WaitForSeconds(2);
        canInputKey = true;

        GUIManagerEx.Instance.GetPanel<GamePanel>().OpenDoor(DoorMoveTime);

        CameraMgr.Instance.MoveRandomIndex (level);
        EnemyMgr.Instance.SpawnOnCurrent (level);
    }


	float currentGameDuration;

	float currentPlayTime;

	public float PlayTime{
		get{ return currentPlayTime; }
	}

	void initTimeData(){
		currentGameDuration = GameDuration;
		currentPlayTime = 0;
	}

	void updateGameTime(){

		if (GameMgr.Instance.state != GameState.InGame) {
			return;
		}

		if(TypeMgr.Instance.IsRemainWordHas()){
			currentGameDuration -= Time.deltaTime;

			currentPlayTime += Time.deltaTime;
		}

		// When the time reaches zero, OnInitResult switches the state, so the guard above skips
		// later frames; the clamp keeps the displayed time at zero.
		if (currentGameDuration <= 0) {
			currentGameDuration = 0;

			SoundEffectMgr.Instance.Set(SEType.WHISTLE);
			GameMgr.Instance.OnInitResult ();

		}


        GUIManagerEx.Instance.GetPanel<GamePanel>().SetTime(currentGameDuration);
	}
	public void AddGameTime(float t){
		currentGameDuration += t;
	}


	int currentScore;

	public int CurrentScore{
		get{ return currentScore; }
	}

	void initScoreData(){
		currentScore = 0;
        GUIManagerEx.Instance.GetPanel<GamePanel>().SetScore(currentScore);

	}
	/// <summary>
	/// Points are rank × 100 plus level × 10 plus the combo count: rank 3, level 1 and combo 4 give
	/// 300 + 10 + 4 = 314.
	/// </summary>
	public void CompleteInput(int currentCombo , int rank){

		int s = rank * 100;

		int bonus = level * 10;

		currentScore += s + bonus + currentCombo;

        GUIManagerEx.Instance.GetPanel<GamePanel>().SetScore(currentScore);
	}


	public void OnKilledEnemy(){

		if(EnemyMgr.Instance.CheckAllEnemyKilled()){

			StartCoroutine (coroutineDoorCloseAndOpen ());

		}
	}

	IEnumerator coroutineDoorCloseAndOpen(){
        // The state is checked both before and after the waits, so a round that ended during the
        // transition opens no new area.
        if (GameMgr.Instance.state != GameState.InGame)
        {
            yield break;
        }

        GUIManagerEx.Instance.GetPanel<GamePanel>().CloseDoor(DoorMoveTime);

		clearedStageCnt++;
		// Integer division raises the level every ten floors: floors 2–9 give level 0, floor 10
		// gives 1, floor 25 gives 2.
		level = clearedStageCnt / 10;

		GUIManagerEx.Instance.GetPanel<GamePanel> ().SetClearedStage (clearedStageCnt);




		yield return new WaitForSeconds (DoorMoveTime);

		// Every tenth floor plays the level-up sound and blinks the banner three times over 2.5
		// seconds, instead of the plain door pause.
		if(clearedStageCnt % 10 == 0){
			SoundEffectMgr.Instance.Set (SEType.LEVEL_UP);

			GUIManagerEx.Instance.GetPanel<GamePanel>().SetLevelUpActive(true);
			yield return new WaitForSeconds (0.5f);

			GUIManagerEx.Instance.GetPanel<GamePanel>().SetLevelUpActive(false);
			yield return new WaitForSeconds (0.5f);
			GUIManagerEx.Instance.GetPanel<GamePanel>().SetLevelUpActive(true);
			yield return new WaitForSeconds (0.5f);
			GUIManagerEx.Instance.GetPanel<GamePanel>().SetLevelUpActive(false);
			yield return new WaitForSeconds (0.5f);
			GUIManagerEx.Instance.GetPanel<GamePanel>().SetLevelUpActive(true);
			yield return new WaitForSeconds (0.5f);
			GUIManagerEx.Instance.GetPanel<GamePanel>().SetLevelUpActive(false);
		}else{
			yield return new WaitForSeconds (DoorMoveTime);
		}

        if (GameMgr.Instance.state != GameState.InGame)
        {
            yield break;
        }
        MoveNextArea ();


        GUIManagerEx.Instance.GetPanel<GamePanel>().OpenDoor(DoorMoveTime);
    }


    void MoveNextArea()
    {
        CameraMgr.Instance.MoveRandomIndex (level);
        EnemyMgr.Instance.SpawnOnCurrent (level);
    }
}
