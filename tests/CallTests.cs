/*
 * Calls each manager singleton of the loaded scene directly and checks what it reports. Sounds are
 * read from the clip names that GameTest collects from AudioSource.played. Key input is fed
 * through Engine.Step, which sets the held keys of the Input class for one frame. Time passes
 * through scene.Frames and scene.Seconds. Every test starts from a scene that GameTest has loaded
 * and run for one frame, and fails if the game wrote anything to the error console.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 10 to 18: the calls that no game screen makes, through the classes as the scene joins them.
/// </summary>
public class CallTests : GameTest
{
	[Fact]
	public void MusicLoopsOneTrackWithoutRestartingIt()
	{
		// A second Set of the track that is already playing records no new sound, so the list
		// holds one "bgm_Title". After Stop, the same Set plays it again and the count becomes 2.
		// Switching the volume off sets 0, and switching it on sets 0.6.
		var bgm = BGMMgrEx.Instance;
		var source = bgm.GetComponent<AudioSource>();
		bgm.Set(BGMType.Title);
		bgm.Set(BGMType.Title);
		Assert.Equal(new[] { "bgm_Title" }, sounds);
		Assert.True(source.isPlaying && source.loop);
		bgm.Stop();
		Assert.False(source.isPlaying);
		bgm.Set(BGMType.Title);
		Assert.Equal(2, sounds.Count);
		bgm.SetVolumeOnOff(false);
		Assert.Equal(0f, source.volume);
		bgm.SetVolumeOnOff(true);
		Assert.Equal(0.6f, source.volume);
	}

	[Fact]
	public void SoundEffectsHoldBackEqualPriorityForThreeFrames()
	{
		// Trace of the hold-back: GOOD plays, and BAD on the same frame is dropped. HIMEI0 is
		// still heard, but the second GOOD is dropped. After 2 frames, BAD is still dropped; one
		// frame later, BAD is heard. That gives GOOD, HIMEI0, BAD.
		var se = SoundEffectMgr.Instance;
		se.Set(SEType.GOOD);
		se.Set(SEType.BAD);
		se.Set(SEType.HIMEI0);
		se.Set(SEType.GOOD);
		scene.Frames(2);
		se.Set(SEType.BAD);
		scene.Frames(1);
		se.Set(SEType.BAD);
		Assert.Equal(new[] { "se_GOOD", "se_HIMEI0", "se_BAD" }, sounds);
		se.SetVolumeOnOff(false);
		Assert.Equal(0f, se.GetComponent<AudioSource>().volume);
		se.SetVolumeOnOff(true);
		Assert.Equal(0.8f, se.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void KeySoundsRiseFromComboTwentyAndShareTheirGateWithMisses()
	{
		var se = SoundEffectMgr.Instance;
		// Index 1 is the second AudioSource under the manager, the one whose pitch the key sounds
		// set. A combo of 45 gives pitch 1.5, 100 gives 2 and 19 gives 1. A miss sound on the same
		// frame as a key sound is dropped, and two frames later it is heard. That makes four
		// sounds: three key sounds and one miss.
		var typeSource = se.GetComponentsInChildren<AudioSource>()[1];
		se.SetTypeSound(45);
		Assert.Equal(1.5f, typeSource.pitch, 3);
		se.SetTypeMissSound();
		Assert.Single(sounds);
		scene.Frames(2);
		se.SetTypeSound(100);
		Assert.Equal(2f, typeSource.pitch);
		scene.Frames(2);
		se.SetTypeSound(19);
		Assert.Equal(1f, typeSource.pitch);
		scene.Frames(2);
		se.SetTypeMissSound();
		Assert.Equal("type_miss", sounds.Last());
		Assert.Equal(4, sounds.Count);
	}

	[Fact]
	public void PlayCountSurvivesARestartUntilReset()
	{
		// Reset leaves a count of 1, and two count-ups make 3. GameScene.Load builds a new scene,
		// so the scene and the SaveMgr instance are read again before the saved count is checked.
		var save = SaveMgr.Instance;
		save.ResetSave();
		Assert.Equal(1, save.LoadPlayCount());
		save.CountUpAndSavePlayCount();
		save.CountUpAndSavePlayCount();
		scene = GameScene.Load();
		save = SaveMgr.Instance;
		Assert.Equal(3, save.LoadPlayCount());
		save.ResetSave();
		scene = GameScene.Load();
		Assert.Equal(1, SaveMgr.Instance.LoadPlayCount());
	}

	[Fact]
	public void InputMgrReadsHeldKeysAndTheFirstFrameOfEach()
	{
		// A maps to Left and W to up, so the arrow is (-1, 1). On the next step A is still held,
		// so Left is held but not newly down. A with D cancels to x = 0, and releasing W gives y =
		// 0. The mouse reads zero because the axes of Input stay 0.
		var input = InputMgr.Instance;
		Engine.Step(GameScene.FrameTime, "", KeyCode.A, KeyCode.W);
		Assert.True(input.GetKey(InputKey.Left) && input.GetKeyDown(InputKey.Left));
		Assert.Equal(new Vector2(-1, 1), input.GetArrow());
		Engine.Step(GameScene.FrameTime, "", KeyCode.A, KeyCode.D, KeyCode.Space);
		Assert.True(input.GetKey(InputKey.Left) && !input.GetKeyDown(InputKey.Left));
		Assert.True(input.GetKeyDown(InputKey.Jump));
		Assert.Equal(Vector2.zero, input.GetArrow());
		Assert.Equal(Vector2.zero, input.GetMouse());
		Engine.Step(GameScene.FrameTime);
		Assert.False(input.GetKey(InputKey.Left));
	}

	[Fact]
	public void ScoreAddsUpAndGoesBackToZeroWhenARoundStarts()
	{
		// 30 + 12 = 42; tapping the title to start a round sets the score back to 0.
		var score = ScoreMgr.Instance;
		score.AddScore(30);
		score.AddScore(12);
		Assert.Equal(42, score.Score);
		scene.Click("OnTapTitlePanel");
		Assert.Equal(0, score.Score);
	}

	[Fact]
	public void NumberImagesShowDigitsClampedAndPadded()
	{
		// Digit 0 is the rightmost image, so shown() reverses the array and prints "_" for a
		// hidden digit. Traces: 1234 is clamped to 999; -5 shows a single 0; 47 hides its leading
		// zero. 0.05 with 2 decimals is shown as 5 in hundredths, "005"; 3.14159 with 1 decimal is
		// 31. With ShowZeroDigits on, 7 shows as "007".
		var go = new GameObject("Number", typeof(NumericToImageUGUI));
		var digits = Enumerable.Range(0, 3).Select(i => new GameObject("Digit" + i, typeof(Image)).GetComponent<Image>()).ToArray();
		var sprites = Enumerable.Range(0, 10).Select(i => new Sprite(i.ToString())).ToArray();
		var number = go.GetComponent<NumericToImageUGUI>();
		GameScene.Set(number, "digitImages", digits);
		GameScene.Set(number, "numberSprites", sprites);
		System.Func<string> shown = () => string.Concat(digits.Reverse().Select(d => d.gameObject.activeSelf ? d.sprite.name : "_"));

		number.SetNumber(1234);
		Assert.Equal("999", shown());
		number.SetNumber(-5);
		Assert.Equal("__0", shown());
		number.SetNumber(47);
		Assert.Equal("_47", shown());
		number.SetNumber(0.05f, 2);
		Assert.Equal("005", shown());
		number.SetNumber(3.14159f, 1);
		Assert.Equal("_31", shown());
		GameScene.Set(number, "ShowZeroDigits", true);
		number.SetNumber(7);
		Assert.Equal("007", shown());
	}

	[Fact]
	public void SubPanelsOpenCloseAndAreFoundByType()
	{
		// The sub-panel is inactive as soon as the container is added. Opening it returns the same
		// component that GetSubPanel finds. Closing it by type, or with CloseAllSubPanel,
		// deactivates it again.
		var go = new GameObject("Container");
		var sub = new GameObject("Sub", typeof(SubPanelBase));
		sub.transform.SetParent(go.transform);
		var container = go.AddComponent<GUIPanelSubPanelContainer<SubPanelBase>>();
		Assert.False(sub.activeSelf);
		var opened = container.OpenSubPanel<SubPanelBase>();
		Assert.True(opened.IsOpen && sub.activeSelf);
		Assert.Same(opened, container.GetSubPanel<SubPanelBase>());
		container.CloseSubPanel<SubPanelBase>();
		Assert.False(opened.IsOpen || sub.activeSelf);
		container.OpenSubPanel<SubPanelBase>();
		container.CloseAllSubPanel();
		Assert.False(sub.activeSelf);
	}

	[Fact]
	public void PanelsOpenCloseAndAreFoundByType()
	{
		// Close works both by type and by the instance that Open returned.
		var gui = GUIManagerEx.Instance;
		Assert.False(gui.IsOpen<ResultPanel>());
		var result = gui.Open<ResultPanel>();
		Assert.Same(gui.GetPanel<ResultPanel>(), result);
		Assert.True(gui.IsOpen<ResultPanel>() && result.gameObject.activeSelf);
		gui.Close<ResultPanel>();
		Assert.False(gui.IsOpen<ResultPanel>());
		gui.Open<ResultPanel>();
		gui.Close(result);
		Assert.False(gui.IsOpen<ResultPanel>());
	}

	[Fact]
	public void ClickThroughRejectsEveryLocation()
	{
		// The filter refuses any point, with or without a camera.
		var filter = new GameObject("Overlay", typeof(CanvasRaycastFilter)).GetComponent<ICanvasRaycastFilter>();
		Assert.False(filter.IsRaycastLocationValid(new Vector2(10, 20), null));
	}

	[Fact]
	public void EnemyPoolReusesARemovedEnemy()
	{
		// Index 3 gives the fourth enemy class, Enemy4. After Remove, the next Set with the same
		// index returns the same deactivated object, now active again. The Set after that finds
		// nothing to reuse and makes a second enemy, so two are spawned.
		var enemies = EnemyMgr.Instance;
		var first = enemies.Set(3, Vector3.zero, Quaternion.identity);
		Assert.IsType<Enemy4>(first);
		Assert.Equal(1, enemies.CurrentSpawnedNum);
		enemies.Remove(first);
		Assert.Equal(0, enemies.CurrentSpawnedNum);
		Assert.False(first.gameObject.activeSelf);
		Assert.Same(first, enemies.Set(3, Vector3.up, Quaternion.identity));
		Assert.True(first.gameObject.activeSelf);
		Assert.NotSame(first, enemies.Set(3, Vector3.zero, Quaternion.identity));
		Assert.Equal(2, enemies.CurrentSpawnedNum);
	}

	[Fact]
	public void DoorsCloseAndOpenOverTheirTime()
	{
		// After the 1.6 s that the title tap needs, the doors are closed. OpenDoor(1f) is still
		// moving at 0.5 s and open at 1.05 s. CloseDoor(0.6f) has finished by 0.65 s.
		scene.Click("OnTapTitlePanel");
		scene.Seconds(1.6f);
		Assert.Equal("closed", scene.Doors());
		var panel = GUIManagerEx.Instance.GetPanel<GamePanel>();
		panel.OpenDoor(1f);
		scene.Seconds(0.5f);
		Assert.Equal("moving", scene.Doors());
		scene.Seconds(0.55f);
		Assert.Equal("open", scene.Doors());
		panel.CloseDoor(0.6f);
		scene.Seconds(0.65f);
		Assert.Equal("closed", scene.Doors());
	}
}
