// Stand-in for the Unity engine (not the engine): clips with events and a height curve, sounds, text,
// sprites and textures, reported as screen lines instead of drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		readonly Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		/// <summary>
		/// Interpolates in a straight line between neighbouring keys, whereas Unity evaluates a
		/// smooth Hermite curve through them; before the first key or after the last, both give
		/// that end key's value.
		/// </summary>
		public float Evaluate(float time)
		{
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					float span = keys[i].time - keys[i - 1].time;
					float f = span <= 0 ? 1 : Mathf.Clamp((time - keys[i - 1].time) / span, 0, 1);
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * f;
				}
			return keys[keys.Length - 1].value;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
		public bool loop;
		internal readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
		internal string curvePath;
		internal AnimationCurve curve;

		public AnimationClip(string name, float length, bool loop) { this.name = name; this.length = length; this.loop = loop; }

		public void AddEvent(float time, string functionName) { events.Add(new KeyValuePair<float, string>(time, functionName)); }

		/// <summary>Only "localPosition.y" of the child at relativePath is animated.</summary>
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curvePath = relativePath;
			this.curve = curve;
		}
	}

	public class AnimationState
	{
		public readonly AnimationClip clip;
		public float time;
		internal bool playing;
		internal float lastEvent;

		internal AnimationState(AnimationClip clip) { this.clip = clip; }

		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Play stops the other clips, Blend starts one beside them; a clip already playing goes on. Time
	/// advances with scaled time; events send their method to this object as they pass.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState(clip);
			if (this.clip == null)
				this.clip = clip;
		}

		public AnimationState this[string name] { get { return states[name]; } }

		public bool Play() { return Play(clip.name); }

		public bool Play(string animation)
		{
			foreach (KeyValuePair<string, AnimationState> s in states)
				if (s.Key != animation)
					Halt(s.Value);
			return Blend(animation);
		}

		public bool Blend(string animation)
		{
			AnimationState state;
			if (!states.TryGetValue(animation, out state))
				return false;
			if (!state.playing)
			{
				state.playing = true;
				state.time = 0;
				state.lastEvent = -1;
				Host.Report("clip " + gameObject.name + ": " + animation);
			}
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values)
				Halt(s);
		}

		void Halt(AnimationState s)
		{
			if (s.playing)
				Sample(s, 0);
			s.playing = false;
			s.time = 0;
		}

		void Sample(AnimationState s, float time)
		{
			if (s.clip.curve == null)
				return;
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
				if (child.gameObject.name == s.clip.curvePath)
					child.localPosition = new Vector3(child.localPosition.x, s.clip.curve.Evaluate(time), child.localPosition.z);
			}
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in new List<AnimationState>(states.Values))
			{
				if (!s.playing)
					continue;
				s.time += deltaTime;
				float upTo = Math.Min(s.time, s.clip.length);
				Sample(s, upTo);
				foreach (KeyValuePair<float, string> e in s.clip.events)
					if (s.playing && e.Key > s.lastEvent && e.Key <= upTo)
						Host.SendMessage(gameObject, e.Value, null);
				s.lastEvent = upTo;
				if (s.playing && s.time >= s.clip.length)
				{
					if (s.clip.loop)
					{
						s.time -= s.clip.length;
						s.lastEvent = -1;
					}
					else
						s.playing = false;
				}
			}
		}
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Plays for its clip's length of real time, or until stopped when looped.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		float endTime = -1;

		public bool isPlaying { get { return loop ? endTime >= 0 : Time.realtimeSinceStartup < endTime; } }

		public void Play()
		{
			if (clip == null)
				return;
			endTime = Time.realtimeSinceStartup + clip.length;
			Host.Report("sound " + clip.name);
		}

		public void Stop() { endTime = -1; }
	}

	public class TextMesh : Component
	{
		string shown = "";

		public string text
		{
			get { return shown; }
			set
			{
				if (value != shown)
					Host.Report("text " + gameObject.name + ": " + value);
				shown = value;
			}
		}
	}

	public class Texture : Object { }

	public class Sprite : Object
	{
		/// <summary>
		/// A fixed 64 by 64 rectangle at the origin for every sprite, where Unity reports each
		/// sprite's own area in its texture.
		/// </summary>
		public Rect rect { get { return new Rect(0, 0, 64, 64); } }
		public Rect textureRect { get { return rect; } }
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		/// <summary>
		/// One shared Material per renderer, with no per-renderer copy made on access as Unity's
		/// material property does.
		/// </summary>
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>Loads a blank asset when a file of that name lies in Resources/ beside the build.</summary>
	public class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
				return null;
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}
}
