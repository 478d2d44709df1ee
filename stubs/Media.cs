// Stand-in for the Unity engine's legacy animation, audio, rendering and asset loading: clips
// play for their length, every sound played is recorded in Host.Sounds, and Resources reads
// textures' sizes from the PNG files beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length = 1f) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public int layer;
		public float speed = 1f;
		public WrapMode wrapMode;
		internal float startedAt = -1;

		internal bool Playing(WrapMode animationWrap)
		{
			if (startedAt < 0) return false;
			WrapMode mode = wrapMode == WrapMode.Default ? animationWrap : wrapMode;
			if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
			return Time.time - startedAt < length / Math.Abs(speed == 0 ? 1 : speed);
		}
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			// An unknown name creates a new state here with length 1 that is not playing, where
			// Unity's indexer returns null.
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public void AddClip(AnimationClip clip, string newName) { this[newName].length = clip.length; }

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

		public bool Play(string name, PlayMode mode)
		{
			AnimationState state = this[name];
			foreach (AnimationState other in states.Values.Where(s => s != state && (mode == PlayMode.StopAll || s.layer == state.layer)))
				other.startedAt = -1;
			if (!state.Playing(wrapMode)) state.startedAt = Time.time;
			// Play returns true for any name here, where Unity returns false when the animation
			// has no clip of that name.
			return true;
		}

		public void Stop() { foreach (AnimationState s in states.Values) s.startedAt = -1; }
		public void Stop(string name) { this[name].startedAt = -1; }
		public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.Playing(wrapMode); }
		public bool isPlaying { get { return states.Values.Any(s => s.Playing(wrapMode)); } }

		internal override void ResetCopy()
		{
			base.ResetCopy();
			states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Value.name, length = p.Value.length, layer = p.Value.layer, speed = p.Value.speed, wrapMode = p.Value.wrapMode });
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length = 1f) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float minDistance = 1f;

		public void Play() { Record(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Record(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Record(clip); }
		/// <summary>
		/// Volume and volumeScale are ignored and a null clip is still recorded here, where Unity
		/// plays nothing for a null clip.
		/// </summary>
		static void Record(AudioClip clip) { Host.Sounds.Add(clip == null ? "(no clip)" : clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Material : Object
	{
		internal Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		public Vector4 GetVector(string propertyName) { vectors.TryGetValue(propertyName, out Vector4 v); return v; }
		public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override void ResetCopy()
		{
			base.ResetCopy();
			material = new Material { name = material.name, vectors = new Dictionary<string, Vector4>(material.vectors) };
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/NAME.png beside the program, the name matched regardless of case as asset
		/// paths are; the size comes from the PNG header.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Directory.EnumerateFiles(Path.Combine(AppContext.BaseDirectory, "Resources"))
				.FirstOrDefault(f => string.Equals(Path.GetFileName(f), path + ".png", StringComparison.OrdinalIgnoreCase));
			if (file == null || !systemTypeInstance.IsAssignableFrom(typeof(Texture2D))) return null;
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead(file)) stream.ReadExactly(header, 0, 24);
			int width = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
			int height = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
			return new Texture2D(width, height) { name = path };
		}
	}
}
