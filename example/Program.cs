using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

// The host's part: registers the game's levels, starts at the first screen and runs the frame loop in real
// time. Each line on standard input names a button, axis or key, pressed for one frame, or held for N frames
// with "Move Right 30"; the next line waits until that press ends. It prints each level load and, once a
// second and whenever it changes, what is on the screen, with the player's position and wax in a level.
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Reset("candle.prefs");
		Host.Echo = true;
		Scenes.Register();
		Host.LoadLevel("Unity Logo");
		Console.WriteLine("== " + Application.loadedLevelName);
		BlockingCollection<string> lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		string level = Application.loadedLevelName, shown = "";
		int busy = 0;
		Stopwatch clock = Stopwatch.StartNew();
		double nextPrint = 0, nextFrame = 0;
		while (!Host.QuitRequested && !(lines.IsCompleted && busy == 0))
		{
			string line;
			if (busy == 0 && lines.TryTake(out line) && line.Trim() != "")
			{
				string[] parts = line.Trim().Split(' ');
				int frames;
				if (parts.Length > 1 && int.TryParse(parts[parts.Length - 1], out frames)) line = string.Join(" ", parts, 0, parts.Length - 1);
				else frames = 1;
				Host.Press(line.Trim(), frames);
				busy = frames;
			}
			Host.Frame();
			if (busy > 0) busy--;
			if (Application.loadedLevelName != level)
			{
				level = Application.loadedLevelName;
				Console.WriteLine("== " + level);
			}
			string screen = Host.ScreenText().Count == 0 ? "(blank)" : string.Join(" | ", Host.ScreenText());
			if (screen != shown || clock.Elapsed.TotalSeconds >= nextPrint)
			{
				GameObject player = GameObject.Find("Player");
				Player candle = player == null ? null : player.GetComponent<Player>();
				Console.WriteLine(candle == null ? screen : screen + "  [player " + player.transform.position + ", wax " + candle.healthCur.ToString("F1") + "]");
				shown = screen;
				nextPrint = clock.Elapsed.TotalSeconds + 1;
			}
			nextFrame += Host.frameTime;
			double wait = nextFrame - clock.Elapsed.TotalSeconds;
			if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
		}
		PlayerPrefs.Save();
	}
}
