/*
 * Plays rounds the way a player does, by clicking named handlers, pressing keys and letting
 * seconds pass. It then reads back the scene's texts, word windows, door state, rank stars,
 * enemies and sound names. StartRound from GameTest brings each round to open doors with words on
 * screen. The tests check the title, the start of a round, typing, finished words, rooms and
 * levels, the clock, the result panel and the tweet address.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 9, played through the scene as a player plays them.
/// </summary>
public class PlayTests : GameTest
{
	/// <summary>
	/// Read on each use, because GameScene.Load in GameTest builds a new GUIManagerEx instance.
	/// </summary>
	GUIManagerEx gui { get { return GUIManagerEx.Instance; } }

	[Fact]
	public void TitleTurnsAlternatesAndStartsOneRoundPerOpening()
	{
		// The title enemy's animator STATE lies from 10 to 16. Every 2 s the two explanations swap
		// and the pivot turns by 20 degrees.
		scene.Frames(1);
		Assert.True(gui.IsOpen<TitlePanel>() && gui.IsOpen<EffectPanel>());
		Assert.InRange(UnityEngine.Object.FindObjectOfType<TitleEnemy>().GetComponent<Animator>().GetInteger("STATE"), 10, 16);
		Assert.True(scene.TitleExplain1.activeSelf && !scene.TitleExplain2.activeSelf);
		float turned = scene.TitlePivot.transform.eulerAngles.y;
		scene.Seconds(2f);
		Assert.True(scene.TitleExplain2.activeSelf && !scene.TitleExplain1.activeSelf);
		Assert.Equal(turned + 20f, scene.TitlePivot.transform.eulerAngles.y, 2);

		// Only the first tap starts a round. After EndGame, the handler is still found and returns
		// true, but the state stays Result.
		Assert.True(scene.Click("OnTapTitlePanel"));
		Assert.Equal(GameState.InGame, State);
		scene.Click("EndGame");
		Assert.True(scene.Click("OnTapTitlePanel"));
		Assert.Equal(GameState.Result, State);
	}

	[Fact]
	public void FullScreenFlips()
	{
		bool before = Screen.fullScreen;
		scene.Click("OnPressFullScreenButton");
		Assert.Equal(!before, Screen.fullScreen);
		scene.Click("OnPressFullScreenButton");
		Assert.Equal(before, Screen.fullScreen);
	}

	[Fact]
	public void RoundStartsWithExplanationThenTwoEnemiesAtAStageZeroSpot()
	{
		// On the tap, the door-open effect sounds before the in-game music. The explanation stays
		// up at 1.5 s and at 6.5 s, and no words appear until Space dismisses it. Two words appear
		// within 2 s, and the doors are open 0.7 s later.
		scene.Click("OnTapTitlePanel");
		scene.Frames(1);
		Assert.True(gui.IsOpen<GamePanel>());
		Assert.Equal(new[] { "se_DOOR_OPEN", "bgm_InGame" }, sounds);
		Assert.Equal(new[] { "60.00", "0", "0", "1" }, new[] { scene.TimeText.text, scene.ScoreText.text, scene.ComboText.text, scene.RoomText.text });
		scene.Seconds(1.5f);
		Assert.True(scene.Explain.activeSelf);
		scene.Seconds(5f);
		Assert.True(scene.Explain.activeSelf);
		Assert.Empty(scene.Words());
		Type(" ");
		Assert.False(scene.Explain.activeSelf);
		scene.Seconds(2f);
		Assert.Equal(2, scene.Words().Count);
		Assert.All(scene.Words(), w => Assert.True(w.japanese != "" && w.romaji != "" && !w.locked));
		scene.Seconds(0.7f);
		Assert.Equal("open", scene.Doors());
		// Every enemy stands on one of the spawn points of the camera's current spot, which
		// belongs to stage 0.
		var camera = CameraMgr.Instance;
		Assert.Equal(0, camera.GetCurrentPosData().StageIndex);
		Assert.Equal(camera.GetCurrentPosData().transform.position, camera.MainCamera.transform.position);
		var spawnPoints = camera.GetCurrentPosData().PosDatas;
		Assert.All(UnityEngine.Object.FindObjectsOfType<EnemyBase>(), e => Assert.Contains(e.transform.position, spawnPoints));
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<EnemyBase>().Length);
	}

	[Fact]
	public void TypingLocksOnMissesAndBackspaceCancels()
	{
		// The first correct key locks the word. The locked window then shows the romaji without
		// that letter, and the combo is 1.
		StartRound();
		var word = scene.Words()[0];
		Type(word.romaji.Substring(0, 1));
		var locked = scene.Words().Single(w => w.locked);
		Assert.Equal((word.japanese, word.romaji.Substring(1)), (locked.japanese, locked.romaji));
		Assert.Equal("1", scene.ComboText.text);

		// The two frames let the miss sound through the gate that it shares with the key sound
		// just played. The miss "q" sets the combo to 0 and leaves the locked word as it was.
		scene.Frames(2);
		Type("q");
		Assert.Equal("0", scene.ComboText.text);
		Assert.Equal("type_miss", sounds.Last());
		Assert.Equal(word.romaji.Substring(1), scene.Words().Single(w => w.locked).romaji);

		// Backspace releases the lock and restores the whole word, unlocked.
		Type("\b");
		Assert.DoesNotContain(scene.Words(), w => w.locked);
		Assert.Contains((word.japanese, word.romaji, false), scene.Words());
	}

	[Fact]
	public void FinishedWordRanksScoresAddsTimeAndKillsItsEnemy()
	{
		// A clean, fast word earns 4 stars. The clock loses one frame for each key and one for the
		// extra frame, then gains 1.5 s. The score is 400 + length - 1: for a romaji of 4 letters,
		// 403.
		StartRound();
		var enemy = UnityEngine.Object.FindObjectsOfType<EnemyBase>();
		float before = Clock();
		var romaji = scene.Words()[0].romaji;
		int heard = sounds.Count;
		Type(romaji);
		scene.Frames(1);

		Assert.Equal(new[] { 4 }, scene.Ranks());
		Assert.Equal(before - (romaji.Length + 1) * GameScene.FrameTime + 1.5f, Clock(), 1);
		Assert.Equal((400 + romaji.Length - 1).ToString(), scene.ScoreText.text);
		// Only sound names starting "se_" count here, so key sounds are left out. They must be
		// GOOD followed by one of the HIMEI screams.
		var effectSounds = sounds.Skip(heard).Where(s => s.StartsWith("se_")).ToList();
		Assert.Equal(2, effectSounds.Count);
		Assert.Equal("se_GOOD", effectSounds[0]);
		Assert.StartsWith("se_HIMEI", effectSounds[1]);
		Assert.Single(scene.Words());
		// The enemy whose animator STATE is 100 or more is the dead one, and the effect spawns at
		// its position.
		var dead = enemy.Single(e => e.GetComponent<Animator>().GetInteger("STATE") >= 100);
		var effects = EffectMgr.Instance;
		Assert.Equal(1, effects.CurrentSpawnedNum);
		Assert.Equal(dead.transform.position, UnityEngine.Object.FindObjectOfType<DeadEffect>().transform.position);

		// After 1.1 s the effect and the stars are gone. After 2 s more, the dead enemy is
		// inactive and one enemy remains.
		scene.Seconds(1.1f);
		Assert.Equal(0, effects.CurrentSpawnedNum);
		Assert.Empty(scene.Ranks());
		scene.Seconds(2f);
		Assert.False(dead.gameObject.activeSelf);
		Assert.Equal(1, EnemyMgr.Instance.CurrentSpawnedNum);
	}

	[Fact]
	public void ClearedRoomsLeadToNewRoomsAndEveryTenthLevelsUp()
	{
		// Rooms 2 to 10 are cleared in turn. 3.8 s after the last word the doors are closed and
		// the room number has advanced. Up to 300 frames are run until the doors open, watching
		// for the level-up banner. Room 10 is the first at level 1 and has 3 words.
		StartRound();
		bool bannerSeen = false;
		for (int room = 2; room <= 10; room++)
		{
			while (scene.Words().Count > 0) FinishWord();
			scene.Seconds(3.8f);
			Assert.Equal("closed", scene.Doors());
			Assert.Equal(room.ToString(), scene.RoomText.text);
			for (int i = 0; i < 300 && scene.Doors() != "open"; i++)
			{
				scene.Frames(1);
				bannerSeen |= scene.LevelUp.activeSelf;
			}
			Assert.Equal(room < 10 ? 2 : 3, scene.Words().Count);
		}
		Assert.True(bannerSeen);
		Assert.Single(sounds, "se_LEVEL_UP");
		Assert.Equal(1, DirectorMgr.Instance.Level);
		Assert.Equal(1, CameraMgr.Instance.GetCurrentPosData().StageIndex);

		// At level 1 a word adds 400 + 10 + combo - 1. With a combo of 25 after the word, that is
		// 434.
		int score = int.Parse(scene.ScoreText.text);
		var romaji = scene.Words()[0].romaji;
		Type(romaji);
		Assert.Equal(score + 400 + 10 + int.Parse(scene.ComboText.text) - 1, int.Parse(scene.ScoreText.text));
	}

	[Fact]
	public void ClockRunsOnlyWithWordsOnScreenAndEndsTheRoundAtZero()
	{
		// The clock stays at 60.00 during the explanation. In the 2.5 s after Space, words are on
		// screen only for part of the time, so it reads between 59.4 and 59.9. At zero the round
		// ends on the result panel with the whistle.
		scene.Click("OnTapTitlePanel");
		scene.Seconds(3f);
		Assert.Equal("60.00", scene.TimeText.text);
		Type(" ");
		scene.Seconds(2.5f);
		Assert.InRange(Clock(), 59.4f, 59.9f);
		scene.Seconds(60f);
		Assert.Equal(GameState.Result, State);
		Assert.True(gui.IsOpen<ResultPanel>() && !gui.IsOpen<GamePanel>());
		Assert.Contains("se_WHISTLE", sounds);
	}

	[Fact]
	public void EndGameEndsTheRoundAtOnce()
	{
		StartRound();
		Assert.True(scene.Click("EndGame"));
		Assert.True(gui.IsOpen<ResultPanel>());
		Assert.Empty(scene.Words());
	}

	[Fact]
	public void ResultShowsTheRoundThenTheTitleAndASecondRound()
	{
		// The trailing "q" is the one miss. Expected result texts: the score, rooms 1, the play
		// time, kills 1, the accuracy and the keys per second. With 4 letters the accuracy is 100
		// * 4 / 5 = 80.00, and the last text is the count of right keys.
		StartRound();
		float firstClock = Clock();
		var romaji = scene.Words()[0].romaji;
		Type(romaji + "q");
		scene.Click("EndGame");
		float played = DirectorMgr.Instance.PlayTime;
		var expected = new[] { (400 + romaji.Length - 1).ToString(), "1", played.ToString("0.00"), "1",
			(100f * romaji.Length / (romaji.Length + 1)).ToString("0.00"), (romaji.Length / played).ToString("0.00"), romaji.Length.ToString() };
		Assert.Equal(expected, scene.ResultTexts.Select(t => t.text));

		// Tapping the result returns to the title with the music stopped and no enemies.
		Assert.True(scene.Click("OnTapResultPanel"));
		Assert.True(gui.IsOpen<TitlePanel>() && !gui.IsOpen<ResultPanel>());
		Assert.False(BGMMgrEx.Instance.GetComponent<AudioSource>().isPlaying);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<EnemyBase>());

		// The second round starts like the first: two words, score and combo at 0, room 1 and the
		// same clock as after the first StartRound.
		StartRound();
		Assert.Equal(2, scene.Words().Count);
		Assert.Equal(new[] { "0", "0", "1" }, new[] { scene.ScoreText.text, scene.ComboText.text, scene.RoomText.text });
		Assert.Equal(firstClock, Clock());
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<EnemyBase>().Length);
	}

	[Fact]
	public void TweetOpensTheTweetPageWithTheRoundsFigures()
	{
		StartRound();
		Type(scene.Words()[0].romaji);
		scene.Click("EndGame");
		scene.Click("OnPressTweetButton");
		// The text after the first '=' is unescaped and compared with the format filled from the
		// result texts 0, 1, 3, 4 and 5; the play time and the key count are left out.
		var url = Assert.Single(urls);
		Assert.StartsWith("https://twitter.com/intent/tweet?text=", url);
		var text = Uri.UnescapeDataString(url.Substring(url.IndexOf('=') + 1));
		var r = scene.ResultTexts;
		Assert.Equal(string.Format("スコア{0}点 {1}部屋 撃破{2} 正確さ{3}% {4}打/秒 #タイピング", r[0].text, r[1].text, r[3].text, r[4].text, r[5].text), text);
	}
}
