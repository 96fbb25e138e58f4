// Stand-in for the Unity engine (not rebuilt): the frame loop, scene loading, time, input, saved
// preferences and the other static services that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's one entry point for the host: it gives the build's scene names and a builder
	/// per scene, loads a scene and runs frames.
	/// </summary>
	public static class Engine
	{
		public static string[] scenes = new string[0];
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly HashSet<string> reported = new HashSet<string>();
		internal static string pendingLoad, asyncLoad;
		static bool building;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>
		/// Replaces the scene's objects with the named scene's, empty when it has no builder, then
		/// wakes the active components once every field is wired.
		/// </summary>
		public static void Load(string scene)
		{
			foreach (var o in objects.ToArray()) Kill(o);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			Application.loadedLevel = Array.IndexOf(scenes, scene);
			Application.loadedLevelName = scene;
			building = true;
			try
			{
				if (builders.TryGetValue(scene, out var build)) build();
			}
			finally { building = false; }
			AwakeActive();
		}

		/// <summary>The key counts as released during the next frame.</summary>
		public static void Release(KeyCode key) { Input.released.Add(key); }

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var script in Live().Where(s => !s.started).ToList())
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach (var script in Live().Where(s => s.started)) Call(script, "Update");
			foreach (var agent in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<NavMeshAgent>()).ToList())
				agent.Move();
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (!due.target.destroyed) Call(due.target, due.method);
			}
			foreach (var due in routines.Where(r => r.due <= Time.time).ToList())
			{
				routines.Remove(due);
				if (!due.owner.destroyed) Step(due.owner, due.routine);
			}
			GUI.labels.Clear();
			foreach (var script in Live()) Call(script, "OnGUI");
			foreach (var due in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(due);
				Kill(due.obj);
			}
			Input.released.Clear();
			// An async load goes on past a load beside it and ends in its own frame.
			var scene = pendingLoad ?? asyncLoad;
			if (pendingLoad != null) pendingLoad = null;
			else asyncLoad = null;
			if (scene != null) Load(scene);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList()
				.Where(s => !s.destroyed && s.enabled && s.gameObject.activeInHierarchy);
		}

		internal static void AwakeActive()
		{
			if (building) return;
			foreach (var script in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
			{
				if (script.awoken) continue;
				script.awoken = true;
				Call(script, "Awake");
			}
		}

		internal static MethodInfo Method(MonoBehaviour script, string name)
		{
			return script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}

		/// <summary>
		/// Calls a script's method by name, public or not. What it throws is printed once, and the
		/// frame goes on, as in Unity.
		/// </summary>
		public static bool Call(MonoBehaviour script, string name)
		{
			var method = Method(script, name);
			if (method == null) return false;
			try { method.Invoke(script, null); }
			catch (TargetInvocationException e) { Report(script, name, e.InnerException); }
			return true;
		}

		static void Report(MonoBehaviour script, string name, Exception e)
		{
			var report = script.GetType().Name + "." + name + ": " + e.GetType().Name + ": " + e.Message;
			if (reported.Add(report)) Console.WriteLine(report);
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Report(owner, "coroutine", e);
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			routines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (!(obj is GameObject go))
			{
				var component = (Component)obj;
				component.gameObject.components.Remove(component);
				return;
			}
			foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
			foreach (var component in go.components) component.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static bool quitRequested { get; private set; }

		// A load takes effect at the end of the frame.
		public static void LoadLevel(int index) { LoadLevel(Engine.scenes[index]); }
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.asyncLoad = name;
			return new AsyncOperation();
		}

		public static void OpenURL(string url) { Console.WriteLine("Opened " + url); }
		public static void Quit()
		{
			quitRequested = true;
			Console.WriteLine("Quit asked");
		}
	}

	public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

	public class AsyncOperation { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Scaled time: Invoke and WaitForSeconds count it too.</summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>Kept in memory; a missing key reads "" or 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out var value) && value is string text ? text : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
		}
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() { }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The int form excludes max.
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class GUI
	{
		/// <summary>This frame's labels, for the host to show.</summary>
		public static readonly List<string> labels = new List<string>();
		public static void Label(Rect position, string text) { labels.Add(text); }
	}
}
