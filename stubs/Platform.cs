// Stand-in for the Unity engine (UnityEngine): resources, saved preferences, screen, application and input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Loads from the Resources folder next to the built game: "path.txt" is a prefab, one line per
	/// object, "name: Component, Component", children indented by a tab; "path.wav" is a sound.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".txt"))
			{
				return Load_Prefab(file + ".txt");
			}
			if (File.Exists(file + ".wav"))
			{
				return new AudioClip { name = path };
			}
			return null;
		}

		private static GameObject Load_Prefab(string file)
		{
			List<Transform> levels = new List<Transform>();
			foreach (string line in File.ReadAllLines(file))
			{
				int level = line.Length - line.TrimStart('\t').Length;
				string[] parts = line.Trim().Split(':');
				GameObject game_object = new GameObject(false);
				game_object.name = parts[0];
				if (parts.Length > 1)
				{
					foreach (string type_name in parts[1].Split(','))
					{
						game_object.Attach(Find_Component_Type(type_name.Trim()));
					}
				}
				if (level > 0)
				{
					game_object.transform.parent = levels[level - 1];
				}
				levels.RemoveRange(level, levels.Count - level);
				levels.Add(game_object.transform);
			}
			return levels[0].gameObject;
		}

		private static Type Find_Component_Type(string name)
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
				if (type != null && typeof(Component).IsAssignableFrom(type))
				{
					return type;
				}
			}
			throw new InvalidOperationException("No component named " + name);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working folder, one "key=value" a line: read at first use,
	/// written by Save, so that what one run saves the next one reads.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string FILE = "PlayerPrefs.txt";

		internal static Dictionary<string, int> values;

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					foreach (string line in File.Exists(FILE) ? File.ReadAllLines(FILE) : new string[0])
					{
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1]);
					}
				}
				return values;
			}
		}

		public static void SetInt(string key, int value) => Values[key] = value;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void Save() => File.WriteAllLines(FILE, Values.Select(pair => pair.Key + "=" + pair.Value));
	}

	public enum ScreenOrientation
	{
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		AutoRotation
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;

		/// <summary>
		/// 0: unknown, as Unity reports it where the display does not tell.
		/// </summary>
		public static float dpi => 0.0f;

		public static Resolution[] resolutions => new Resolution[] { new Resolution { width = width, height = height } };

		public static ScreenOrientation orientation { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		OSXDashboardPlayer,
		WindowsWebPlayer,
		WindowsEditor,
		LinuxPlayer,
		FlashPlayer,
		MetroPlayerX86,
		MetroPlayerX64,
		MetroPlayerARM,
		NaCl
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate { get; set; }

		/// <summary>
		/// Ends the run: the host stops running frames.
		/// </summary>
		public static void Quit() => Engine.Quit_requested = true;

		/// <summary>
		/// Writes what is on the screen, as text, to the file; a backslash in the name is a folder
		/// separator.
		/// </summary>
		public static void CaptureScreenshot(string filename) => File.WriteAllText(filename.Replace('\\', '/'), Engine.Screen_Text());
	}

	public enum KeyCode
	{
		A,
		D,
		P,
		R,
		S,
		W,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys_down = new HashSet<KeyCode>();
		internal static bool mouse_down;
		internal static bool mouse_up;

		/// <summary>
		/// In pixels, from the bottom-left corner of the screen.
		/// </summary>
		public static Vector3 mousePosition { get; internal set; }

		public static bool multiTouchEnabled { get; set; }

		public static bool GetKeyDown(KeyCode key) => keys_down.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouse_down;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouse_up;
	}
}
