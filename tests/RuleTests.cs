/*
 * Checks the rules that the played rounds rest on. KeySetting's romaji matching is tried through
 * accepts, and its initials are compared. WordMgr's lock, miss, cancel and complete results and
 * callbacks are checked on words built by hand. The tests also cover the stars, time bonus and
 * sounds for slow or missed keys, enemy counts and prefab bands per level, how levels map to
 * stages, how the word pool grows, and the order in which state events run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the played jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Feeds the keys one by one as WordMgr does; true when every key is taken and the word is done.
	/// </summary>
	static bool accepts(string word, string keys)
	{
		// checkKey takes the key, the current word and the count of keys already taken. It gives
		// back whether the key fits, the word and the new count. The word can come back respelled,
		// so the loop keeps it and compares the final count with its length.
		var setting = new KeySetting();
		int count = 0;
		foreach (char c in keys)
		{
			// A key after the word is finished is a refusal.
			if (count >= word.Length) return false;
			var result = setting.checkKey(c.ToString(), word, count, true);
			if (!result.flag) return false;
			word = result.word;
			count = result.cnt;
		}
		return count == word.Length;
	}

	[Theory]
	[InlineData("SIRO", "SIRO SHIRO CIRO")]
	[InlineData("SOUSIN", "SOUSHIN SOUCIN")]
	[InlineData("NATU", "NATSU")]
	[InlineData("MATI", "MACHI")]
	[InlineData("UTYUU", "UCHUU UCYUU")]
	[InlineData("SHARYOU", "SYARYOU")]
	[InlineData("HUYU", "FUYU")]
	[InlineData("JIKO", "ZIKO")]
	[InlineData("KINOUNONIKUJAGA", "KINOUNONIKUZYAGA")]
	[InlineData("AKA", "ACA")]
	[InlineData("SEKAI", "CEKAI")]
	[InlineData("SENSEI", "SENNCEI")]
	[InlineData("DOYALA", "DOYAXA")]
	[InlineData("KANSAI", "KANNSAI")]
	[InlineData("KONPYU-TA-", "KONNPYU-TA-")]
	[InlineData("HONNDA", "HONDA")]
	public void AlternateSpellingsAreTaken(string word, string spellings)
	{
		// Each space-separated spelling must spell the whole word, such as SENSEI typed as
		// SENNCEI, with NN for N and C for S.
		foreach (var keys in spellings.Split(' '))
		{
			Assert.True(accepts(word, keys), keys);
		}
	}

	[Theory]
	[InlineData("KANSAI", "KANNNSAI")]
	[InlineData("SISHAGONYUU", "SISHAGONNYUU")]
	[InlineData("RENNAI", "RENAI")]
	[InlineData("FAIRU", "HAIRU")]
	[InlineData("SIRO", "SIRU")]
	[InlineData("HONN", "HONQ")]
	[InlineData("NEKO", "NKO")]
	public void SpellingsOfOtherKanaAreRefused(string word, string keys)
	{
		// Traces: KANSAI refuses a third N. RENAI does not match RENNAI, where NN stands on its
		// own before A. HAIRU is refused for FAIRU, and NKO for NEKO.
		Assert.False(accepts(word, keys));
	}

	[Theory]
	[InlineData("KAKI", "K C")]
	[InlineData("TYUUSIN", "T C")]
	[InlineData("JANKU", "J Z")]
	[InlineData("TIKYUU", "T C")]
	[InlineData("SHIRO", "S C")]
	[InlineData("HUYU", "H F")]
	[InlineData("ZIKO", "J Z")]
	[InlineData("CEKAI", "S C")]
	[InlineData("LAMU", "X L")]
	[InlineData("NEKO", "N")]
	public void InitialsListEveryFirstKeyOfTheFirstSyllable(string word, string initials)
	{
		// The keys must come in this order, since the sequences are compared: KAKI gives K then C,
		// and NEKO only N.
		Assert.Equal(initials.Split(' '), new KeySetting().getInitials(word));
	}

	[Fact]
	public void WordMgrLocksOnMissesOnTheLockedWordAndCancels()
	{
		// inputKey returns 0 when no word takes the key, 1 for a right key and -1 for a miss on
		// the locked word. "s" is a miss here even though SIRO starts with S, because MATI is
		// locked.
		var words = new WordMgr();
		var log = new List<string>();
		words.onLockonTarget = id => log.Add("lock " + id);
		words.onTypeUpdate = (id, right) => log.Add("update " + id + " " + right);
		words.onCompleteTarget = id => log.Add("complete " + id);
		words.onCancelLockon = id => log.Add("cancel " + id);
		var setting = new KeySetting();
		words.activeWordAry.Add(new WordFrame("SIRO", "白", setting.getInitials("SIRO")) { id = 7 });
		words.activeWordAry.Add(new WordFrame("MATI", "町", setting.getInitials("MATI")) { id = 8 });

		Assert.Equal(0, words.inputKey("z"));
		Assert.Equal(1, words.inputKey("m"));
		Assert.Equal(-1, words.inputKey("s"));
		Assert.Equal("ATI", words.CurrentWord.inputtingWord);
		// Cancelling resets lockOnStrIndex to -1 and restores MATI to its full spelling. It fires
		// one cancel callback after the two updates.
		words.cancelLockOn();
		Assert.Equal(-1, words.lockOnStrIndex);
		Assert.Equal("MATI", words.activeWordAry[1].inputtingWord);
		Assert.Equal(new[] { "lock 8", "update 8 True", "update 8 False", "cancel 8" }, log);

		// "ciro" finishes SIRO through its C spelling. The finished word leaves the list and
		// nothing stays locked.
		foreach (var key in "ciro") Assert.Equal(1, words.inputKey(key.ToString()));
		Assert.Equal("complete 7", log.Last());
		Assert.Equal(new[] { "MATI" }, words.activeWordAry.Select(w => w.originalWord));
		Assert.Equal(-1, words.lockOnStrIndex);
	}

	[Fact]
	public void AWordLetGoAfterADoubledNLeavesNoTraceForTheNext()
	{
		var words = new WordMgr();
		words.onLockonTarget = words.onCancelLockon = words.onCompleteTarget = id => { };
		words.onTypeUpdate = (id, right) => { };
		var setting = new KeySetting();
		words.activeWordAry.Add(new WordFrame("KANSAI", "関西", setting.getInitials("KANSAI")));
		words.activeWordAry.Add(new WordFrame("NEKO", "ネコ", setting.getInitials("NEKO")));
		foreach (var key in "kann") Assert.Equal(1, words.inputKey(key.ToString()));
		words.cancelLockOn();
		// After "kann" on KANSAI is let go, a single "n" must lock NEKO, so nothing from the
		// doubled N carries over.
		Assert.Equal(1, words.inputKey("n"));
	}

	[Fact]
	public void WordsOnScreenNeverShareAnInitial()
	{
		var words = new WordMgr();
		// Six words are drawn, and every initial of every word must differ from all the others.
		for (int i = 0; i < 6; i++) Assert.NotNull(words.setWordFrame());
		var initials = words.activeWordAry.SelectMany(w => w.initials).ToList();
		Assert.Equal(initials.Count, initials.Distinct().Count());
	}

	[Fact]
	public void SlowKeysAndMissesLowerTheStarsTheBonusAndTheSound()
	{
		// One miss drops the word to 3 stars and the time bonus to 0.5 s. The rest of the word
		// costs length - 1 key frames plus one extra frame.
		StartRound();
		var first = scene.Words()[0].romaji;
		Type(first.Substring(0, 1) + "q");
		float before = Clock();
		int heard = sounds.Count;
		Type(first.Substring(1));
		scene.Frames(1);
		Assert.Equal(new[] { 3 }, scene.Ranks());
		Assert.Equal(before - first.Length * GameScene.FrameTime + 0.5f, Clock(), 1);
		Assert.Contains("se_GOOD", sounds.Skip(heard));

		var second = scene.Words()[0].romaji;
		heard = sounds.Count;
		// 0.4 s between keys brings a 2-star rank and BAD instead of GOOD.
		foreach (var key in second)
		{
			Type(key.ToString());
			scene.Seconds(0.4f);
		}
		Assert.Contains(2, scene.Ranks());
		Assert.Contains("se_BAD", sounds.Skip(heard));
		Assert.DoesNotContain("se_GOOD", sounds.Skip(heard));

		var score = TypeMgr.Instance.GetScoreData();
		int right = first.Length + second.Length;
		// With one miss in all the right keys, accuracy is right / (right + 1). The miss broke the
		// combo after the first letter, so the longest run is the rest of the first word plus the
		// whole second word.
		Assert.Equal((float)right / (right + 1), score.CollectPercent, 4);
		Assert.Equal(2, score.DestroyNum);
		Assert.Equal(first.Length - 1 + second.Length, score.MaxCombo);
	}

	[Theory]
	[InlineData(0, 2, 0, 5)]
	[InlineData(1, 3, 0, 5)]
	[InlineData(2, 4, 5, 10)]
	[InlineData(3, 5, 10, 15)]
	[InlineData(4, 5, 0, 5)]
	public void SpawnsGrowWithTheLevelAndTakeTheLevelsPrefabBand(int level, int count, int firstPrefab, int endPrefab)
	{
		// Expected counts by level are 2, 3, 4, 5 and 5, each on a different spot. The prefab
		// index comes from the class name after "Enemy", less one: levels 0, 1 and 4 use 0 to 4,
		// level 2 uses 5 to 9 and level 3 uses 10 to 14. Each enemy has one word.
		CameraMgr.Instance.MoveRandomIndex(level);
		EnemyMgr.Instance.SpawnOnCurrent(level);
		var enemies = Object.FindObjectsOfType<EnemyBase>();
		Assert.Equal(count, enemies.Length);
		Assert.Equal(count, enemies.Select(e => e.transform.position).Distinct().Count());
		Assert.All(enemies, e => Assert.InRange(int.Parse(e.GetType().Name.Substring(5)) - 1, firstPrefab, endPrefab - 1));
		Assert.Equal(count, scene.Words().Count);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(3, 0)]
	[InlineData(5, 2)]
	public void LevelsWrapAroundTheStages(int level, int stage)
	{
		// The cases fit the stage being the level mod 3, so level 5 gives 2. The camera moves to
		// the chosen spot's position.
		var cameras = CameraMgr.Instance;
		cameras.MoveRandomIndex(level);
		Assert.Equal(stage, cameras.GetCurrentPosData().StageIndex);
		Assert.Equal(cameras.GetCurrentPosData().transform.position, cameras.MainCamera.transform.position);
	}

	[Fact]
	public void WordPoolGrowsByAThirdPerLevel()
	{
		// The private data array is read by reflection. highest is the largest index of the array
		// that 3000 draws reach for a level: about 120, 240 and 360 for levels 0, 1 and 2.
		var data = new WordData();
		var all = (Word[])typeof(WordData).GetField("data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(data);
		System.Func<int, int> highest = level => Enumerable.Range(0, 3000).Max(i => System.Array.IndexOf(all, data.getWord(level)));
		Assert.InRange(highest(0), 100, 119);
		Assert.InRange(highest(1), 220, 239);
		Assert.InRange(highest(2), 340, 360);
	}

	[Fact]
	public void StateChangesRunEndThenAwakeThenStartWhileTheOldStateHolds()
	{
		// The end event of Title and the start event of InGame both still see Title, and awake
		// runs between them. The second OnInitGame logs nothing more, and the state ends as
		// InGame.
		var events = GameEventSender.Instance;
		var log = new List<string>();
		var game = GameMgr.Instance;
		events.SetEndEvent(GameState.Title, () => log.Add("end title " + game.state));
		events.SetStartEvent(GameState.InGame, () => log.Add("start game " + game.state));
		events.SetAwakeEvent(GameState.InGame, () => log.Add("awake game"));
		events.OnGameStateEnd(GameState.None);
		game.OnInitGame();
		game.OnInitGame();
		Assert.Equal(new[] { "end title Title", "awake game", "start game Title" }, log);
		Assert.Equal(GameState.InGame, game.state);
	}
}
