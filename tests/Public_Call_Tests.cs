/*
 * Drives a running game through spawning effects, playing sounds and saving progress. Each test
 * acts, advances frames with Engine.Run_Frames and checks the scene or captured console output,
 * while Start_Again rebuilds the scene as a fresh launch.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's calls that nothing in it makes yet, made on a running game.
/// </summary>
public class Public_Call_Tests : Game_Test
{
	[Fact]
	public void Created_effects_move_off_their_place_and_are_gone_once_their_life_runs_out()
	{
		Effect.Create_Effects(Effect.Type_of_effect.Meat_pixel, new Vector3(1, 2, 5), new Vector2(0, 0), 3);
		// The three clones are placed at z 0 although z 5 was asked for.
		Assert.Equal(3, Lines("Meat_Pixel(Clone): ").Count(line => line.EndsWith("position (1, 2, 0)")));

		Engine.Run_Frames(Example.FRAMES_PER_COMMAND);
		string[] effects = Lines("Meat_Pixel(Clone): ");
		Assert.Equal(3, effects.Length);
		Assert.All(effects, line => Assert.DoesNotContain("position (1, 2, 0)", line));

		Engine.Run_Frames(Example.FRAMES_PER_COMMAND + 1);
		// After 2 × FRAMES_PER_COMMAND + 1 frames in all, no clone is left.
		Assert.Empty(Lines("Meat_Pixel(Clone)"));
	}

	[Fact]
	public void The_jump_sound_plays_once_within_its_cooldown_and_again_after_it_or_on_a_new_level()
	{
		TextWriter output = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Sound.Play_Sound(Sound.Type_of_sound.Player_jump, 0.5f);
			// The second Jump falls within its cooldown and is not played, while both Clicks are.
			Sound.Play_Sound(Sound.Type_of_sound.Player_jump, 0.5f);
			Sound.Play_Sound(Sound.Type_of_sound.Click, 1.0f);
			Sound.Play_Sound(Sound.Type_of_sound.Click, 1.0f);
			Engine.Run_Frames(Example.FRAMES_PER_COMMAND);
			Sound.Play_Sound(Sound.Type_of_sound.Player_jump, 0.5f);
			Engine.Press_Key(KeyCode.R);
			Engine.Run_Frames(1);
			// After R and one frame, Jump plays again at once, sooner than the wait the first
			// cooldown needed.
			Sound.Play_Sound(Sound.Type_of_sound.Player_jump, 0.5f);
		}
		finally
		{
			Console.SetOut(output);
		}
		string[] played = log.ToString().Split('\n').Where(line => line.StartsWith("Sound: ")).ToArray();
		// Each line's second word is a resource path, and its last segment names the sound.
		Assert.Equal(new[] { "Jump", "Click", "Click", "Jump", "Jump" }, played.Select(line => line.Split(' ')[1].Split('/').Last()));
		Assert.Equal("Sound: Sound/Player/Jump at volume 0.5", played[0]);
	}

	[Fact]
	public void Saved_progress_is_read_on_the_next_start_and_a_first_game_starts_from_defaults()
	{
		// With no save file, a restart must give zeros, not the values set in memory.
		File.Delete("PlayerPrefs.txt");
		Save.Gold = 40;
		Save.Current_level = 3;
		Save.Max_level = 5;
		Start_Again();
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Save.Gold, Save.Current_level, Save.Max_level });

		Save.Gold = 40;
		Save.Current_level = 3;
		Save.Max_level = 5;
		Save.Write_on_Disk();
		Save.Set_Default_Progress();
		Start_Again();
		Assert.Equal(new[] { 40, 3, 5 }, new[] { Save.Gold, Save.Current_level, Save.Max_level });

		Main.DEBUG__RESET_SAVE = true;
		try
		{
			Start_Again();
			Assert.Equal(new[] { 0, 0, 0 }, new[] { Save.Gold, Save.Current_level, Save.Max_level });
		}
		finally
		{
			// The flag is static, so it is cleared even on failure to keep later starts reading
			// the save.
			Main.DEBUG__RESET_SAVE = false;
		}
	}

	private static void Start_Again()
	{
		Engine.Clear();
		Example.Build_Scene();
	}
}
