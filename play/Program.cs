// The start: does the Unity player's part in a console. It loads the scene, runs it at about 60 frames a
// second, hands each typed character to the game on a frame of its own, turns a line "/Name" into a click
// on the button Name of an open panel, and prints what is shown whenever it changes. It ends at the end
// of its input (Ctrl+D at the keyboard).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UnityEngine;

static class Program
{
	static readonly ConcurrentQueue<string> input = new ConcurrentQueue<string>();
	static volatile bool ended;

	static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		AudioSource.played += (source, clip) => Console.WriteLine("♪ " + clip.name);
		Application.urlOpened += url => Console.WriteLine("URL " + url);
		var scene = GameScene.Load();
		new Thread(read) { IsBackground = true }.Start();
		var clock = Stopwatch.StartNew();
		string shown = null;
		for (long frame = 1; !(ended && input.IsEmpty); frame++)
		{
			string token;
			if (!input.TryDequeue(out token))
			{
				scene.Frames(1);
			}
			else if (token.Length > 1)
			{
				if (!scene.Click(token.Substring(1))) Console.WriteLine("No open panel has the button " + token.Substring(1));
				scene.Frames(1);
			}
			else
			{
				scene.Press(token[0]);
			}
			string key;
			var screen = view(scene, out key);
			if (key != shown)
			{
				shown = key;
				Console.WriteLine(screen);
			}
			var wait = frame * GameScene.FrameTime * 1000 - clock.ElapsedMilliseconds;
			if (wait > 0) Thread.Sleep((int)wait);
		}
	}

	static void read()
	{
		var command = new StringBuilder();
		for (int c = next(); c >= 0 && c != 4; c = next())
		{
			if (command.Length > 0)
			{
				if (c == '\n')
				{
					input.Enqueue(command.ToString());
					command.Clear();
				}
				else if (c == '\b')
				{
					command.Length--;
				}
				else
				{
					command.Append((char)c);
				}
				if (!Console.IsInputRedirected) Console.Write(c == '\b' ? "\b \b" : ((char)c).ToString());
			}
			else if (c == '/')
			{
				command.Append('/');
				if (!Console.IsInputRedirected) Console.Write('/');
			}
			else if (c != '\n' && c != '\r')
			{
				input.Enqueue(((char)c).ToString());
			}
		}
		ended = true;
	}

	/// <summary>
	/// At the keyboard each key counts as it is pressed; piped input is read as it comes.
	/// </summary>
	static int next()
	{
		if (Console.IsInputRedirected) return Console.In.Read();
		var key = Console.ReadKey(true);
		if (key.Key == ConsoleKey.Backspace) return '\b';
		if (key.Key == ConsoleKey.Enter) return '\n';
		return key.KeyChar;
	}

	/// <summary>
	/// What is on screen; key is the same with the clock in whole seconds, so that the clock alone
	/// prints at most once a second.
	/// </summary>
	static string view(GameScene scene, out string key)
	{
		var gui = GUIManagerEx.Instance;
		var lines = new List<string>();
		string time = "", seconds = "";
		if (gui.IsOpen<TitlePanel>())
		{
			string explain = scene.TitleExplain1.activeInHierarchy ? "  (explanation 1)" : scene.TitleExplain2.activeInHierarchy ? "  (explanation 2)" : "";
			lines.Add("[Title] /OnTapTitlePanel starts a round, /OnPressFullScreenButton flips full screen" + explain);
		}
		if (gui.IsOpen<GamePanel>())
		{
			time = scene.TimeText.text;
			seconds = time.Split('.')[0];
			lines.Add("[Game] time {time}  score " + scene.ScoreText.text + "  combo " + scene.ComboText.text + "  room " + scene.RoomText.text
				+ "  doors " + scene.Doors() + "  (/EndGame ends the round)");
			if (scene.Explain.activeSelf) lines.Add("  Type the romaji under each word; Backspace lets go of it. Space to begin.");
			if (scene.LevelUp.activeSelf) lines.Add("  *** LEVEL UP ***");
		}
		foreach (var word in scene.Words()) lines.Add((word.locked ? "  > " : "    ") + word.japanese + "  " + word.romaji);
		foreach (var rank in scene.Ranks()) lines.Add("  rank " + new string('★', rank) + new string('☆', 4 - rank));
		if (gui.IsOpen<ResultPanel>())
		{
			var r = scene.ResultTexts;
			lines.Add("[Result] score " + r[0].text + "  rooms " + r[1].text + "  play time " + r[2].text + "  destroyed " + r[3].text
				+ "  accuracy " + r[4].text + "%  keys/s " + r[5].text + "  max combo " + r[6].text);
			lines.Add("  /OnTapResultPanel back to the title, /OnPressTweetButton tweets the result");
		}
		lines.Add("full screen " + (Screen.fullScreen ? "on" : "off"));
		var screen = string.Join(Environment.NewLine, lines);
		key = screen.Replace("{time}", seconds);
		return "----" + Environment.NewLine + screen.Replace("{time}", time);
	}
}
