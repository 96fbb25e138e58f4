// The host: does Unity's part for the game's scripts. It starts at Menu, takes one command a line
// from standard input and shows after each what a player would see.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each simulated frame lasts 1/30 s before scaling; Engine.Frame multiplies it by
	/// Time.timeScale, so with a time scale of 0 frames still run but the game clock stands still.
	/// </summary>
	const float FramesPerSecond = 30;

	public static void Main()
	{
		// Builders must be registered before the first load, or Menu would load empty; the
		// platform is set before Load so scripts that read it in Awake already see Android.
		Scenes.Register();
		Application.platform = RuntimePlatform.Android;
		Engine.Load("Menu");
		// Load wakes the scene but runs no frame, so this first view shows the state after Awake
		// and before any Start.
		Show();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			// Blank lines run no frame and are not echoed; this also guarantees that words[0]
			// exists in Run.
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			Run(line);
			Show();
		}
	}

	/// <summary>
	/// load SCENE, wait SECONDS, press KEY, click METHOD, look OBJECT or pref KEY VALUE.
	/// </summary>
	public static void Run(string line)
	{
		// The limit of three keeps everything after the second word together, so "pref name Ann
		// Lee" stores "Ann Lee" under name.
		var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "load":
				// Replaces the scene at once, unlike Application.LoadLevel, and runs no frame, so
				// the new scene's Start waits for the next command that runs one.
				Engine.Load(words[1]);
				break;
			case "wait":
				// Partial frames round up: "wait 0.05" runs a frame with 0.05 left and another
				// with about 0.0167 left, then stops once the count drops below zero.
				for (float left = float.Parse(words[1], CultureInfo.InvariantCulture); left > 0; left -= 1 / FramesPerSecond)
					Engine.Frame(1 / FramesPerSecond);
				break;
			case "press":
				// The word must match a KeyCode member by name, such as Escape; the key counts as
				// released for this one frame only, because Frame clears the set afterwards.
				Engine.Release(Enum.Parse<KeyCode>(words[1]));
				Engine.Frame(1 / FramesPerSecond);
				break;
			case "click":
				// A UI button: the method on the first active script that has it.
				var script = Active().SelectMany(o => o.GetComponents<MonoBehaviour>())
					.FirstOrDefault(s => s.enabled && s.GetType().GetMethod(words[1]) != null);
				// GetMethod without flags finds only public methods, while Engine.Call looks for a
				// parameterless one, public or not; a frame still runs when nothing answers.
				if (script == null) Console.WriteLine("nothing here answers " + words[1]);
				else Engine.Call(script, words[1]);
				Engine.Frame(1 / FramesPerSecond);
				break;
			case "look":
				var target = GameObject.Find(words[1]);
				// The gaze is the VR_RaycastingControl on the first active object that carries
				// one; in a mission that object is GazeCamera.
				var gaze = Active().Select(o => o.GetComponent<VR_RaycastingControl>()).FirstOrDefault(c => c != null);
				// Setting the world rotation lets the Transform convert it to local under Player;
				// LookRotation keeps world up, so the view gets no roll.
				if (target == null || gaze == null) Console.WriteLine("cannot look at " + words[1]);
				else gaze.transform.rotation = Quaternion.LookRotation(target.transform.position - gaze.transform.position);
				Engine.Frame(1 / FramesPerSecond);
				break;
			case "pref":
				// A value that parses as an int is stored as an int, since PlayerPrefs.GetInt
				// reads only ints and GetString reads only strings; no frame runs.
				if (int.TryParse(words[2], out var number)) PlayerPrefs.SetInt(words[1], number);
				else PlayerPrefs.SetString(words[1], words[2]);
				break;
			default:
				Console.WriteLine("commands: load SCENE, wait SECONDS, press KEY, click METHOD, look OBJECT, pref KEY VALUE");
				break;
		}
	}

	/// <summary>
	/// A snapshot taken at each call, so objects made or destroyed later are not in it.
	/// </summary>
	static GameObject[] Active() { return Engine.Objects.Where(o => o.activeInHierarchy).ToArray(); }

	static void Show()
	{
		// Prints the scene name with its active placeholders and cameras. Then, each on its own
		// line and only when not empty, it prints watched objects with their position and any
		// AnimValue, non-empty enabled texts, and this frame's GUI labels.
		var active = Active();
		Console.WriteLine("[" + Application.loadedLevelName + "] " + string.Join(", ", active
			.Where(o => Scenes.shown.Contains(o) || o.GetComponent<Camera>() != null)
			.Select(o => o.GetComponent<Camera>() == null ? o.name : o.name + " (fov " + o.GetComponent<Camera>().fieldOfView + ")")));
		var seen = active.Where(Scenes.watched.Contains)
			.Select(o => o.name + " " + o.transform.position + (o.GetComponent<Animator>() == null ? "" : " AnimValue " + o.GetComponent<Animator>().GetInteger("AnimValue")));
		var texts = active.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled && t.text.Length > 0)
			.Select(t => t.name + ": " + t.text.Trim());
		foreach (var part in new[] { seen, texts, GUI.labels.Select(l => "label: " + l) }.Where(p => p.Any()))
			Console.WriteLine("  " + string.Join(" | ", part));
	}
}
