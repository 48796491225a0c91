// Stand-in for Unity 4's assets, rendering, audio, legacy animation and PlayerPrefs: nothing is drawn
// or heard, but what the scripts load, set and ask back behaves as in the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public static class Resources
	{
		static string folder;

		// Every path loaded, for the host to see which art a script asked for
		public static readonly List<string> loaded = new List<string> ();

		// src/Assets/Resources, found upwards from where the program or the tests run
		static string Folder ()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory (), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo (start); folder == null && d != null; d = d.Parent)
					if (Directory.Exists (Path.Combine (d.FullName, "src", "Assets", "Resources")))
						folder = Path.Combine (d.FullName, "src", "Assets", "Resources");
			return folder;
		}

		public static Object Load (string path)
		{
			loaded.Add (path);
			string file = Path.Combine (Folder (), path);
			if (File.Exists (file + ".bytes"))
				return new TextAsset { name = Path.GetFileName (path), bytes = File.ReadAllBytes (file + ".bytes") };
			if (File.Exists (file + ".wav"))
				return new AudioClip (Path.GetFileName (path));
			return null;
		}

		public static void UnloadUnusedAssets () { }
	}

	public enum TextureFormat { ARGB32 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		// Size from the PNG header; false for bytes that are no PNG
		public bool LoadImage (byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
				return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}

		public void Apply (bool updateMipmaps, bool makeNoLongerReadable) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public float pixelsPerUnit { get; private set; }

		// The rect and pivot are not kept: nothing reads them
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, pixelsPerUnit = pixelsPerUnit };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = clip != null; }
		public void Pause () { isPlaying = false; }
		public void Stop () { isPlaying = false; }
	}

	public enum WrapMode { Once, Loop }

	public class AnimationState
	{
		public string name;
		public float time, length;
		public int layer;
		public WrapMode wrapMode;
		internal bool playing;
		internal System.Action<float> curve;
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState> ();

		// The host gives the clips: name, length in seconds, wrap mode, and what the clip animates
		// (a function of its time) where a script needs to see it
		public void AddClip (string clipName, float length, WrapMode wrapMode, System.Action<float> curve = null)
		{
			states.Add (new AnimationState { name = clipName, length = length, wrapMode = wrapMode, curve = curve });
		}

		public AnimationState this[string clipName] { get { return states.Find (s => s.name == clipName); } }

		// Stops the others of its layer and starts the clip from 0, or lets it go on where it is already playing
		public bool Play (string clipName)
		{
			AnimationState state = this[clipName];
			if (state == null || !gameObject.activeInHierarchy)
				return false;
			foreach (AnimationState s in states)
				if (s.layer == state.layer && s != state)
					s.playing = false;
			if (!state.playing)
				state.time = 0f;
			state.playing = true;
			return true;
		}

		public bool IsPlaying (string clipName) { return this[clipName]?.playing == true; }

		public void Stop ()
		{
			foreach (AnimationState s in states) {
				s.playing = false;
				s.time = 0f;
			}
		}

		public void Sample ()
		{
			foreach (AnimationState s in states)
				if (s.playing)
					s.curve?.Invoke (s.time);
		}

		// The clip playing on the lowest layer, for the host's printout
		public string Playing { get { return states.Find (s => s.playing)?.name; } }

		internal override void EngineDisable () { Stop (); }

		internal override void EngineTick (float deltaTime)
		{
			foreach (AnimationState s in states)
				if (s.playing) {
					s.time += deltaTime;
					s.curve?.Invoke (Mathf.Clamp (s.time, 0f, s.length));
					if (s.time >= s.length && s.wrapMode != WrapMode.Loop) {
						s.playing = false;
						s.time = 0f;
					}
				}
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();
		static string file;

		// Where the values are kept; what the file holds is read at once
		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear ();
				if (File.Exists (file))
					foreach (string line in File.ReadAllLines (file))
						if (line.IndexOf ('\t') > 0)
							values[line.Substring (0, line.IndexOf ('\t'))] = line.Substring (line.IndexOf ('\t') + 1);
			}
		}

		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { return values.TryGetValue (key, out string v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { SetString (key, value.ToString ()); }

		public static void SetString (string key, string value)
		{
			values[key] = value;
			if (file == null)
				return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add (pair.Key + "\t" + pair.Value);
			File.WriteAllLines (file, lines);
		}
	}
}
