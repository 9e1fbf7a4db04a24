// Stand-in for the Unity engine (UnityEngine): the player loop that runs the scene's components,
// the input that a host program feeds it, and the screen, written as text since no renderer is
// rebuilt here.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();

		public static bool Quit_requested { get; internal set; }

		/// <summary>
		/// Each frame starts the components not yet started, in the order they were created, then
		/// runs FixedUpdate and Update of each running one, then takes destroyed objects off the scene.
		/// </summary>
		public static void Run_Frames(int count)
		{
			for (int frame = 0; frame < count; frame++)
			{
				Time.time += Time.deltaTime;
				MonoBehaviour[] running = behaviours.ToArray();
				foreach (MonoBehaviour behaviour in running)
				{
					if (Runs(behaviour) && !behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
				}
				foreach (string method in new string[] { "FixedUpdate", "Update" })
				{
					foreach (MonoBehaviour behaviour in running)
					{
						if (Runs(behaviour) && behaviour.started)
						{
							Call(behaviour, method);
						}
					}
				}
				Release_Input();
				Remove_Destroyed();
			}
		}

		/// <summary>
		/// The key reads as pressed down during the next frame.
		/// </summary>
		public static void Press_Key(KeyCode key) => Input.keys_down.Add(key);

		/// <summary>
		/// Moves the mouse to a pixel position; down or up presses or releases its button for the
		/// next frame.
		/// </summary>
		public static void Mouse(float x, float y, bool down, bool up)
		{
			Input.mousePosition = new Vector3(x, y, 0.0f);
			Input.mouse_down |= down;
			Input.mouse_up |= up;
		}

		/// <summary>
		/// Empties the scene and sets time, input, screen and quit back as at the start of a run;
		/// saved preferences are read again from their file.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			behaviours.Clear();
			destroyed.Clear();
			Time.time = 0.0f;
			Release_Input();
			Input.mousePosition = new Vector3(0.0f, 0.0f, 0.0f);
			Screen.SetResolution(1920, 1080, true);
			Quit_requested = false;
			PlayerPrefs.values = null;
		}

		/// <summary>
		/// One line for each active object that carries a GUIText or a sprite: its path in the
		/// hierarchy and what it shows.
		/// </summary>
		public static string Screen_Text()
		{
			StringBuilder text = new StringBuilder();
			foreach (GameObject game_object in objects)
			{
				if (game_object.transform.parent == null)
				{
					Draw(game_object, "", text);
				}
			}
			return text.ToString();
		}

		internal static void Wake(GameObject game_object)
		{
			if (!game_object.on_scene || !game_object.Active_In_Hierarchy)
			{
				return;
			}
			foreach (Component component in game_object.components.ToArray())
			{
				if (component is MonoBehaviour behaviour && !behaviour.awoken)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
			foreach (Transform child in game_object.transform.children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		private static void Release_Input()
		{
			Input.keys_down.Clear();
			Input.mouse_down = false;
			Input.mouse_up = false;
		}

		private static bool Runs(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.Active_In_Hierarchy;

		private static void Call(MonoBehaviour behaviour, string method)
		{
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(behaviour, null);
		}

		private static void Remove_Destroyed()
		{
			foreach (GameObject game_object in destroyed)
			{
				game_object.transform.parent = null;
				Mark_Destroyed(game_object);
			}
			destroyed.Clear();
			objects.RemoveAll(game_object => game_object.is_destroyed);
			behaviours.RemoveAll(behaviour => behaviour.gameObject.is_destroyed);
		}

		private static void Mark_Destroyed(GameObject game_object)
		{
			game_object.is_destroyed = true;
			foreach (Transform child in game_object.transform)
			{
				Mark_Destroyed(child.gameObject);
			}
		}

		private static void Draw(GameObject game_object, string path, StringBuilder text)
		{
			if (!game_object.active_self)
			{
				return;
			}
			path += game_object.name;
			GUIText gui_text = game_object.GetComponent<GUIText>();
			if (gui_text != null)
			{
				text.AppendLine(path + ": text \"" + gui_text.text.Replace("\n", "\\n") + "\" enabled " + gui_text.enabled + " pixelOffset " + Format(gui_text.pixelOffset) + " fontSize " + gui_text.fontSize);
			}
			tk2dBaseSprite sprite = game_object.GetComponent<tk2dBaseSprite>();
			if (sprite != null)
			{
				string clip = sprite is tk2dClippedSprite clipped ? " ClipRect " + Format(clipped.ClipRect.x, clipped.ClipRect.y, clipped.ClipRect.width, clipped.ClipRect.height) : "";
				text.AppendLine(path + ": color " + Format(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a) + " scale " + Format(sprite.scale) + clip + " position " + Format(game_object.transform.position));
			}
			foreach (Transform child in game_object.transform)
			{
				Draw(child.gameObject, path + "/", text);
			}
		}

		private static string Format(Vector3 vector) => Format(vector.x, vector.y, vector.z);

		private static string Format(Vector2 vector) => Format(vector.x, vector.y);

		private static string Format(params float[] values)
		{
			string[] texts = new string[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				texts[i] = values[i].ToString("0.#####", CultureInfo.InvariantCulture);
			}
			return "(" + string.Join(", ", texts) + ")";
		}
	}
}
