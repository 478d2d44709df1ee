using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: loads the menu, then reads commands (click X Y, touch X Y, key NAME, hold NAME,
/// release NAME, axis NAME VALUE, wait SECONDS, quit) and after each prints the screen.
/// </summary>
public static class Program
{
	static readonly Dictionary<List<string>, int> printed = new Dictionary<List<string>, int>();

	public static void Main()
	{
		Host.SetScreen(1280, 720);
		Host.PrefsPath = Path.Combine(Environment.CurrentDirectory, "prefs.txt");
		Scenes.Register();
		Host.Load(0);
		Host.Step();
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0) continue;
			if (p[0] == "quit") return;
			try
			{
				switch (p[0])
				{
					case "click": Host.Click(Number(p[1]), Number(p[2])); break;
					case "touch": Host.Touch(Number(p[1]), Number(p[2])); break;
					case "key": Host.KeyDown(Enum.Parse<KeyCode>(p[1], true)); break;
					case "hold": Host.Hold(Enum.Parse<KeyCode>(p[1], true), true); Host.Step(); break;
					case "release": Host.Hold(Enum.Parse<KeyCode>(p[1], true), false); Host.Step(); break;
					case "axis": Host.Axis(p[1], Number(p[2])); Host.Step(); break;
					case "wait": Host.Wait(Number(p[1])); break;
					default: Console.WriteLine("commands: click X Y, touch X Y, key NAME, hold NAME, release NAME, axis NAME VALUE, wait SECONDS, quit"); continue;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
				continue;
			}
			Print();
			if (Host.QuitRequested) return;
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Print()
	{
		Console.WriteLine("== level " + Application.loadedLevel + ", time " + Time.time.ToString("0.00") + "s");
		foreach (Host.DrawnItem item in Host.Drawn) Console.WriteLine("  " + item);
		New("log", Host.Log);
		New("sound", Host.Sounds);
		New("url", Host.OpenedUrls);
		New("ad", Host.AdCalls);
		New("android", Host.AndroidCalls);
		New("error", Host.Errors);
		if (Host.QuitRequested) Console.WriteLine("quit requested");
	}

	/// <summary>Prints the lines added since the last print, each distinct line once with its count.</summary>
	static void New(string label, List<string> lines)
	{
		printed.TryGetValue(lines, out int seen);
		foreach (var group in lines.Skip(seen).GroupBy(l => l))
			Console.WriteLine(label + ": " + group.Key + (group.Count() > 1 ? " (x" + group.Count() + ")" : ""));
		printed[lines] = lines.Count;
	}
}
