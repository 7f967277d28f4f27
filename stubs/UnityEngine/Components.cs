// Stand-in for UnityEngine's built-in components: renderers, TextMesh, Animator, AudioSource, Camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public Bounds bounds => new Bounds(transform.position);
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	// Records the parameters set; there is no controller to run.
	public sealed class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public float speed { get; set; } = 1f;

		public void Play(string stateName)
		{
		}

		public void PlayInFixedTime(string stateName, int layer = -1)
		{
		}

		public void SetBool(string name, bool value) => parameters[name] = value;

		public void SetFloat(string name, float value) => parameters[name] = value;

		public void SetInteger(string name, int value) => parameters[name] = value;

		public void SetTrigger(string name) => parameters[name] = true;

		public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
	}

	// Plays nothing: counts the plays.
	public sealed class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		[NonSerialized] public bool isPlaying;
		[NonSerialized] public int playCount;

		public void Play()
		{
			// In this stub isPlaying stays true until Stop; in Unity it turns false once the clip
			// has ended.
			isPlaying = true;
			playCount++;
		}

		public void Stop() => isPlaying = false;
	}

	public sealed class Camera : Behaviour
	{
		public Color backgroundColor { get; set; }
		public float fieldOfView { get; set; } = 60f;
	}
}
