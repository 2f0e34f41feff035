using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the scene that the start builds and runs its first frame; a test fails when the game logs an
/// error or an exception.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameScene scene;
	protected readonly List<string> sounds = new List<string>();
	protected readonly List<string> urls = new List<string>();
	readonly StringWriter errors = new StringWriter();

	protected GameTest()
	{
		Console.SetError(errors);
		AudioSource.played += played;
		Application.urlOpened += urls.Add;
		scene = GameScene.Load();
		scene.Frames(1);
	}

	void played(AudioSource source, AudioClip clip) { sounds.Add(clip.name); }

	public void Dispose()
	{
		AudioSource.played -= played;
		Application.urlOpened -= urls.Add;
		Engine.Unload();
		Assert.Equal("", errors.ToString());
	}

	protected void Type(string keys)
	{
		foreach (var c in keys) scene.Press(c);
	}

	/// <summary>
	/// Taps the title, dismisses the explanation with Space and waits until the doors are open.
	/// </summary>
	protected void StartRound()
	{
		Assert.True(scene.Click("OnTapTitlePanel"));
		scene.Seconds(1.6f);
		Type(" ");
		scene.Seconds(2.7f);
	}

	/// <summary>
	/// Types the whole romaji that the first word window shows.
	/// </summary>
	protected void FinishWord()
	{
		Type(scene.Words()[0].romaji);
	}

	protected float Clock() { return float.Parse(scene.TimeText.text); }

	protected GameState State { get { return GameMgr.Instance.state; } }
}
