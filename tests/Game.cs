using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's own scenes and commands.</summary>
static class Game
{
	public static void Reset()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		menu.firstTimeGameStart = true;
		PrisonerAI.lockBroken = false;
	}

	/// <summary>Runs the commands as the example takes them and returns what the game printed.</summary>
	public static string Do(params string[] commands)
	{
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		try
		{
			foreach (var command in commands) Program.Run(command);
		}
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	public static float Fov() { return GameObject.Find("GazeCamera").GetComponent<Camera>().fieldOfView; }
	public static T Script<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>Runs frames until the condition holds after one; the seconds it took, or 60 if it never did.</summary>
	public static float Until(Func<bool> condition)
	{
		float seconds = 0;
		do
		{
			Engine.Frame(1 / 30f);
			seconds += 1 / 30f;
		} while (!condition() && seconds < 60);
		return seconds;
	}

	public static void Kill(params string[] enemies)
	{
		foreach (var enemy in enemies)
		{
			Do("look " + enemy);
			Assert.True(Until(() => !Shown(enemy)) < 1);
		}
	}
}
