// Stand-in for Unity's built-in components and assets: Camera (a plain, consistent projection),
// AudioSource (tells who listens what it plays), Animator, ParticleSystem (nothing is drawn), Rigidbody, and
// AudioClip and Sprite as named blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position + transform.position; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Each clip as it starts, with the source that plays it.
		/// </summary>
		public static event Action<AudioSource, AudioClip> played;

		public bool loop;
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			start(clip);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip oneShot) { start(oneShot); }

		void start(AudioClip started)
		{
			if (played != null) played(this, started);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.TryGetValue(name, out var value) ? value : 0; }
	}

	public class ParticleSystem : Component
	{
		[SerializeField] float seconds = 1f;

		/// <summary>
		/// Set by the host as the inspector would.
		/// </summary>
		public float duration { get { return seconds; } set { seconds = value; } }

		public void Play() { }
		public void Stop() { }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}
}
