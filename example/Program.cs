using System;
using UnityEngine;

/// <summary>
/// Starts the game at the level 1 mission: the host registers and loads the level, then plays it.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.Reset();
		Engine.SetScreen(1280, 720);
		Engine.RegisterLevel(Level1.Index, "LEVEL1FINAL", Level1.Build);
		Engine.LoadLevel(Level1.Index);
		Level1.Play(line => Console.WriteLine("[" + Time.time.ToString("F1") + " s] " + line));
		Console.WriteLine("Spotter.pass: " + Spotter.pass);
		Console.WriteLine("Level1Completed: " + PlayerPrefs.GetInt("Level1Completed"));
		Console.WriteLine("level1cleared: \"" + PlayerPrefs.GetString("level1cleared") + "\"");
		Console.WriteLine("Kills: " + kills.count);
	}
}
