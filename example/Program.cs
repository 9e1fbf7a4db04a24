// The engine's part of starting the game, which Unity does from the game's scene: builds the
// scene's objects on the engine stand-in, then reads commands from standard input, one a line,
// feeds them to the game as input and runs frames; prints the screen on request and at the end.
// "--show-effects" sets Main.DEBUG__SHOW_INGREDIENT_EFFECTS, as a developer would in the editor.
using System;
using System.Globalization;
using UnityEngine;

Main.DEBUG__SHOW_INGREDIENT_EFFECTS = Array.IndexOf(args, "--show-effects") >= 0;
Example.Build_Scene();
string command;
while (!Engine.Quit_requested && (command = Console.ReadLine()) != null)
{
	Example.Run_Command(command);
}
Example.Print_Screen();

public static class Example
{
	/// <summary>
	/// About half a second: long enough for a move or a bump to finish.
	/// </summary>
	public const int FRAMES_PER_COMMAND = 30;

	/// <summary>
	/// The debug line comes first, so that its Start runs before Main's.
	/// </summary>
	public static void Build_Scene()
	{
		GameObject debug_text = new GameObject();
		debug_text.name = "Debug_Text";
		debug_text.AddComponent<GUIText>();
		debug_text.AddComponent<Test>();

		GameObject background = new GameObject();
		background.name = "Background";
		background.AddComponent<Fading_Background>();
		GameObject texture = new GameObject();
		texture.name = "Texture";
		texture.AddComponent<tk2dClippedSprite>();
		texture.transform.parent = background.transform;

		GameObject main = new GameObject();
		main.name = "Main";
		main.AddComponent<AudioSource>();
		main.AddComponent<Main>();

		Engine.Run_Frames(FRAMES_PER_COMMAND);
	}

	/// <summary>
	/// A key name (W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, R, P, Escape) pressed for
	/// one frame; "down X Y", "move X Y" or "up X Y" for the mouse at a pixel position; "size W H"
	/// for the screen; "screen" prints it.
	/// </summary>
	public static void Run_Command(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0].ToLowerInvariant())
		{
			case "screen":
				Print_Screen();
				return;
			case "size":
				Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), true);
				break;
			case "down":
			case "move":
			case "up":
				Engine.Mouse(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), words[0] == "down", words[0] == "up");
				break;
			default:
				if (!Enum.TryParse(words[0], true, out KeyCode key))
				{
					Console.Error.WriteLine("Unknown command: " + command);
					return;
				}
				Engine.Press_Key(key);
				break;
		}
		Engine.Run_Frames(FRAMES_PER_COMMAND);
	}

	public static void Print_Screen()
	{
		Console.WriteLine("== screen " + Screen.width + "x" + Screen.height + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s ==");
		Console.Write(Engine.Screen_Text());
	}
}
