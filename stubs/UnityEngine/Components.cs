// Stand-in for the Unity engine (not rebuilt): the built-in components and assets that the game's
// scripts use. Nothing is rendered or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// From the camera through that point of its view: (0.5, 0.5) is straight ahead.
		public Ray ViewportPointToRay(Vector3 position)
		{
			float spread = 2 * (float)Math.Tan(fieldOfView * Math.PI / 360);
			var direction = new Vector3((position.x - 0.5f) * spread * Screen.width / Screen.height, (position.y - 0.5f) * spread, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public class Collider : Component { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.TryGetValue(name, out var value) ? value : 0; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	/// <summary>
	/// Moves its object straight toward its destination at its speed each frame unless stopped; no
	/// navmesh is rebuilt.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool hasTarget, stopped;

		public Vector3 destination
		{
			get { return target; }
			set { target = value; hasTarget = true; }
		}
		public void Stop(bool stopUpdates) { stopped = true; }
		public void Resume() { stopped = false; }

		internal void Move()
		{
			if (enabled && hasTarget && !stopped)
				transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}

	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Texture : Object { }
	public class GUISkin : Object { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public Color color;

		// Kept within 0..1, as in Unity.
		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0, 1); }
		}
	}
}
