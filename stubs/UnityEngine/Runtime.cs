// Stand-in of the engine (UnityEngine), not the engine itself: time, screen, input, assets, saved
// preferences, levels and the log. The host (EngineHost) sets what a device would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public enum KeyCode { UpArrow, DownArrow }

	public struct Touch
	{
		public int fingerId { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	/// <summary>The host sets the touches, keys, mouse buttons and mouse position of each frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		/// <summary>The mouse position in pixels, with y up from the bottom of the screen.</summary>
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly bool[] mouseButtonsHeld = new bool[3];
		internal static readonly bool[] mouseButtonsHeldLastFrame = new bool[3];

		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetMouseButton(int button) { return mouseButtonsHeld[button]; }

		/// <summary>True only in the frame the button went down.</summary>
		public static bool GetMouseButtonDown(int button)
		{
			return mouseButtonsHeld[button] && !mouseButtonsHeldLastFrame[button];
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			EngineHost.log.Add(message.ToString());
		}

		public static void LogError(object message)
		{
			Log("Error: " + message);
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
		internal string level;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>The browser is the host's: the URL is printed.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		/// <summary>
		/// Loads a level the host lists as in the build; its progress rises over the frames that
		/// follow. Any other level gives null.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			if (!EngineHost.levels.Contains(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the build");
				return null;
			}
			Debug.Log("Application.LoadLevelAsync: loading " + name);
			EngineHost.loading = new AsyncOperation { level = name };
			return EngineHost.loading;
		}
	}

	public static class QualitySettings
	{
		static int s_Level;
		public static int GetQualityLevel() { return s_Level; }
		public static void SetQualityLevel(int index) { s_Level = index; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		readonly Color[] m_Pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			m_Pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { m_Pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) { return m_Pixels[y * width + x]; }
		public void Apply() { }
	}

	public class Font : Object { }

	/// <summary>Loads from the Resources folder that EngineHost.resourcesPath names.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(EngineHost.resourcesPath, path);
			if (systemTypeInstance == typeof(Texture2D) && File.Exists(file + ".png"))
			{
				// The width and height stand big-endian in the PNG's header chunk.
				byte[] header = new byte[24];
				using (FileStream s = File.OpenRead(file + ".png")) s.ReadExactly(header, 0, 24);
				int w = (header[16] << 24) | (header[17] << 16) | (header[18] << 8) | header[19];
				int h = (header[20] << 24) | (header[21] << 16) | (header[22] << 8) | header[23];
				return new Texture2D(w, h) { name = path };
			}
			if (systemTypeInstance == typeof(Font) && (File.Exists(file + ".ttf") || File.Exists(file + ".otf")))
			{
				return new Font { name = path };
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload) { }
	}

	/// <summary>
	/// Kept in memory; Save writes them to the file that the PLAYERPREFS_FILE environment variable
	/// names, which is read back at the next start.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (s_Prefs == null) Load();
				return s_Prefs;
			}
		}

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"); } }

		internal static void Load()
		{
			s_Prefs = new Dictionary<string, object>();
			if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts[1] == "int") s_Prefs[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else s_Prefs[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		public static void Save()
		{
			if (string.IsNullOrEmpty(FilePath)) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Prefs)
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(FilePath, lines);
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetFloat(string key, float value) { Prefs[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}
	}
}
