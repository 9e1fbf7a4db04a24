/*
 * These tests drive the started game through Example.Run_Command and Engine frames, then read the
 * outcome from the lines of Engine.Screen_Text and from Main's static state, such as
 * Ingredients_on_scene and each cauldron's Potion_on_Scene. Every test begins on a scene that the
 * Game_Test constructor has just emptied and rebuilt. Some tests change recipe ranges or Main's
 * static debug flags directly, and set those flags back in finally blocks because later tests
 * share the same engine. Line fails unless exactly one drawn line matches, so each call to it also
 * asserts that an object is shown once.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs that the game does when started from the example, one test each, then the rules they
/// rest on.
/// </summary>
public class Job_Tests : Game_Test
{
	[Fact]
	public void A_level_deals_100_ingredients_shows_the_first_ones_effects_and_three_recipes()
	{
		Assert.Equal(100, Main.Ingredients_on_scene.Count);
		Assert.Contains("text \"100\" enabled True", Line("Ingredients_Count_Text(Clone)"));
		Type_of_Ingredient first = Type_At(0);
		// Each line in the panel must lie under the first type's ID. Its third path segment, read
		// in order, must match the type's effect list, which gives exactly one drawn line per
		// effect.
		string[] panel = Lines("Researched_Effects(Clone)/");
		Assert.All(panel, line => Assert.StartsWith("Researched_Effects(Clone)/" + first.ID + "/", line));
		Assert.Equal(first.Potion_effects.Select(effect => effect.Type_of_effect.ToString()), panel.Select(line => line.Split('/')[2]));

		foreach (string field in new[] { "Potion_up", "Potion_right", "Potion_left" })
		{
			GameObject cauldron = Cauldron(field);
			Potion_Recipe recipe = Potion(field).Recipe;
			Assert.InRange(recipe.Potion_effects.Count, 2, 4);
			foreach (Potion_Effect effect in recipe.Potion_effects)
			{
				string bar = "Potion_Effects/" + effect.Type_of_effect + "/Known/";
				// The needed bar starts at the range start and spans its length: a range of [0.2,
				// 0.5] gives x 0.2 and width 0.3.
				Rect needed = Part<tk2dClippedSprite>(cauldron, bar + "GUI_Bar/GUI_Bar_Needed").ClipRect;
				Assert.Equal(effect.Recipe_power[0], needed.x);
				Assert.Equal(effect.Recipe_power[1] - effect.Recipe_power[0], needed.width);
				Assert.InRange(effect.Recipe_power[0], 0, 1);
				Assert.InRange(effect.Recipe_power[1], effect.Recipe_power[0], 1);
				Line(cauldron.name + "/" + bar + "GUI_Bar/GUI_Bar_Needed");
				// Nothing is in the cauldron yet: the range is met only where it starts at 0.
				Assert.Equal(effect.Recipe_power[0] == 0 ? 1 : 0, Lines(cauldron.name + "/" + bar + "Check: ").Length);
			}
		}
	}

	[Fact]
	public void Sending_an_ingredient_up_puts_it_in_that_cauldron_and_moves_the_queue_on()
	{
		GameObject cauldron = Cauldron("Potion_up");
		Type_of_Ingredient sent = Type_At(0);
		// Before any send, no drawn line has a z of 0.0003; the count of such lines after the send
		// is checked at the end.
		Assert.DoesNotContain(Lines(""), line => line.EndsWith(", 0.0003)"));

		Engine.Press_Key(KeyCode.W);
		// Three frames in, the bottle's x scale is above 1 while the bump plays. After 30 more
		// frames it must be exactly 1 again.
		Engine.Run_Frames(3);
		Assert.True(Part<tk2dClippedSprite>(cauldron, "Skins/Sphered/Bottle").scale.x > 1.0f);
		Engine.Run_Frames(Example.FRAMES_PER_COMMAND);

		Assert.Equal(1.0f, Part<tk2dClippedSprite>(cauldron, "Skins/Sphered/Bottle").scale.x);
		// The sent ingredient still sits at index 0 of Ingredients_on_scene, so sending does not
		// shift that list; the next ingredient is index 1.
		Assert.Equal(new[] { Main.Ingredients_on_scene[0] }, Potion("Potion_up").Potion_ingredients);
		Assert.Contains("text \"99\"", Line("Ingredients_Count_Text(Clone)"));
		// One ingredient weighs a tenth of the liquid; the other nine tenths are empty grey.
		Assert_Color(sent.Main_color.r / 10 + 0.135f, sent.Main_color.g / 10 + 0.135f, sent.Main_color.b / 10 + 0.135f, sent.Main_color.a / 10 + 0.9f, Part<tk2dClippedSprite>(cauldron, "Skins/Sphered/Liquid").color);
		foreach (Potion_Effect effect in Potion("Potion_up").Recipe.Potion_effects)
		{
			// A cauldron effect's fill is the sum of the type's powers for that effect, divided by
			// 20 and then by 10 for one part in ten. A power of 10 gives 0.05.
			float power = sent.Potion_effects.Where(own => own.Type_of_effect == effect.Type_of_effect).Sum(own => own.Power) / 20f / 10;
			string bar = "Potion_Effects/" + effect.Type_of_effect + "/Known/";
			Assert.Equal(power, Part<tk2dClippedSprite>(cauldron, bar + "GUI_Bar/GUI_Bar_Filled").ClipRect.width, 0.00001f);
			// The check mark counts both ends of the range as met.
			bool met = power >= effect.Recipe_power[0] && power <= effect.Recipe_power[1];
			Assert.Equal(met ? 1 : 0, Lines("Potion_Up/" + bar + "Check: ").Length);
		}
		// The sent ingredient is gone, the next is current, and the fourth comes into view.
		Assert.DoesNotContain(Lines(""), line => line.Contains("(Clone)/Color") && line.EndsWith(", 0)"));
		Assert.Equal(new Vector2(0, 0), (Vector2)Main.Ingredients_on_scene[1].transform.position);
		Assert.Equal(3, Lines("").Count(line => line.EndsWith(", 0.0003)")));
	}

	[Fact]
	public void Potion_complete_shows_once_every_recipe_range_is_met()
	{
		Potion_Recipe recipe = Potion("Potion_up").Recipe;
		foreach (Potion_Effect effect in recipe.Potion_effects)
		{
			// The ranges are changed on the recipe that Potion_up holds, between sends. At first
			// only the first effect accepts anything, so one send must leave the debug line empty.
			effect.Recipe_power = new float[] { 0.95f, 1.0f };
		}
		recipe.Potion_effects[0].Recipe_power = new float[] { 0.0f, 1.0f };
		Example.Run_Command("W");
		Assert.Contains("text \"\"", Line("Debug_Text"));

		foreach (Potion_Effect effect in recipe.Potion_effects)
		{
			// Every start drops to 0, so any fill up to 1 meets every range, and the second send
			// completes the potion.
			effect.Recipe_power[0] = 0.0f;
		}
		Example.Run_Command("UpArrow");
		Assert.Contains("text \"Potion complete! (Need 3 to win)\"", Line("Debug_Text"));
	}

	[Fact]
	public void Past_the_last_ingredient_the_counter_hides_and_no_more_ingredients_shows()
	{
		// Each keypress is given a single frame, and 99 sends leave the counter at 1. This shows a
		// send takes effect within one frame, even while its bump is still playing.
		for (int i = 0; i < 99; i++)
		{
			Engine.Press_Key(KeyCode.D);
			Engine.Run_Frames(1);
		}
		Assert.Contains("text \"1\" enabled True", Line("Ingredients_Count_Text(Clone)"));
		// Sending the last ingredient hides the counter rather than showing 0, and the message
		// appears only when a key is pressed with nothing left.
		Example.Run_Command("RightArrow");
		Assert.Contains("enabled False", Line("Ingredients_Count_Text(Clone)"));
		Assert.DoesNotContain("No more ingredients!", Line("Debug_Text"));

		Example.Run_Command("D");
		Assert.Contains("text \"No more ingredients!\"", Line("Debug_Text"));
		// D and RightArrow both send right, so all 100 ingredients end up in that cauldron.
		Assert.Equal(100, Potion("Potion_right").Potion_ingredients.Count);
		// Past full concentration the liquid is the plain average of the ingredients' colours.
		Color average = new Color(0, 0, 0, 0);
		for (int i = 0; i < 100; i++)
		{
			average += Type_At(i).Main_color / 100;
		}
		Assert_Color(average.r, average.g, average.b, average.a, Part<tk2dClippedSprite>(Cauldron("Potion_right"), "Skins/Sphered/Liquid").color);
	}

	[Fact]
	public void Studying_reveals_the_first_unknown_effect_of_the_current_ingredients_type()
	{
		// Moves on to an ingredient whose type comes again later in the stack.
		int current = 0;
		// FindIndex searches from current + 1 and gives -1 when the current type does not come
		// again. Such ingredients are sent right with D until one whose type recurs is current.
		while (Main.Ingredients_on_scene.FindIndex(current + 1, other => other.GetComponent<Ingredient_on_Scene>().Type_of_ingredient == Type_At(current)) < 0)
		{
			Example.Run_Command("D");
			current++;
		}
		Type_of_Ingredient type = Type_At(current);
		int next = Main.Ingredients_on_scene.FindIndex(current + 1, other => other.GetComponent<Ingredient_on_Scene>().Type_of_ingredient == type);

		// S marks only the type's first effect as researched. The studied ingredient goes into no
		// cauldron: the right one still holds only the current ingredients sent before it.
		Example.Run_Command("S");
		Assert.Equal(type.Potion_effects.Select((effect, i) => i == 0), type.Potion_effects.Select(effect => effect.Researched));
		Assert.Equal(current, Potion("Potion_right").Potion_ingredients.Count);
		Assert.Empty(Potion("Potion_up").Potion_ingredients);
		Assert.Empty(Potion("Potion_left").Potion_ingredients);

		// The test moves on until the next ingredient of the same type is current. Its panel
		// should then show a filled bar for the first effect and Unknown for every other effect.
		for (current++; current < next; current++)
		{
			Example.Run_Command("D");
		}
		string panel = "Researched_Effects(Clone)/" + type.ID + "/";
		Line(panel + type.Potion_effects[0].Type_of_effect + "/Known/GUI_Bar/GUI_Bar_Filled");
		Assert.Empty(Lines(panel + type.Potion_effects[0].Type_of_effect + "/Unknown"));
		foreach (Potion_Effect effect in type.Potion_effects.Skip(1))
		{
			Line(panel + effect.Type_of_effect + "/Unknown");
		}
	}

	[Fact]
	public void A_swipe_past_half_a_centimetre_sends_the_ingredient_the_way_it_was_dragged()
	{
		// At the default 160 dpi half a centimetre is about 31.5 pixels; a shorter drag only moves
		// the ingredient along.
		Example.Run_Command("down 960 540");
		Example.Run_Command("move 990 540");
		// A 30-pixel drag moves the ingredient 30 × 0.0023 / 160 = 0.00043125 units to the right,
		// and nothing is sent.
		Assert.Equal(30 * 0.0023f / 160, Main.Ingredients_on_scene[0].transform.position.x, 0.000001f);
		Assert.Contains("text \"100\"", Line("Ingredients_Count_Text(Clone)"));
		// 40 pixels right passes the 31.5-pixel threshold, so on release the ingredient goes to
		// the right cauldron.
		Example.Run_Command("move 1000 540");
		Example.Run_Command("up 1000 540");
		Assert.Equal(new[] { Main.Ingredients_on_scene[0] }, Potion("Potion_right").Potion_ingredients);

		Example.Run_Command("down 960 540");
		// 160 pixels upward sends the next ingredient up.
		Example.Run_Command("move 960 600");
		Example.Run_Command("move 960 700");
		Example.Run_Command("up 960 700");
		Assert.Equal(new[] { Main.Ingredients_on_scene[1] }, Potion("Potion_up").Potion_ingredients);

		Example.Run_Command("down 960 540");
		// 60 pixels left against 20 up: the larger horizontal part decides, so the ingredient goes
		// left.
		Example.Run_Command("move 900 560");
		Example.Run_Command("up 900 560");
		Assert.Equal(new[] { Main.Ingredients_on_scene[2] }, Potion("Potion_left").Potion_ingredients);

		Example.Run_Command("down 960 540");
		// 60 pixels down with 10 left studies the ingredient. That is the fourth one used, so the
		// counter reads 96.
		Example.Run_Command("move 950 480");
		Example.Run_Command("up 950 480");
		Assert.True(Type_At(3).Potion_effects[0].Researched);
		Assert.Contains("text \"96\"", Line("Ingredients_Count_Text(Clone)"));
	}

	[Fact]
	public void R_or_a_tap_in_the_top_left_corner_deals_a_new_level()
	{
		// Both R and a tap at (10, 1070) must deal a new level, each time after one ingredient has
		// been sent. The mouse y counts from the bottom, so 1070 is near the top of a 1080-pixel
		// screen.
		foreach (string[] commands in new[] { new[] { "R" }, new[] { "down 10 1070", "up 10 1070" } })
		{
			Example.Run_Command("D");
			GameObject first = Main.Ingredients_on_scene[0];
			foreach (string command in commands)
			{
				Example.Run_Command(command);
			}
			Assert.NotSame(first, Main.Ingredients_on_scene[0]);
			Assert.Equal(100, Main.Ingredients_on_scene.Count);
			Assert.Contains("text \"100\" enabled True", Line("Ingredients_Count_Text(Clone)"));
			Assert.Empty(Potion("Potion_right").Potion_ingredients);
			Line("Potion_Right/Skins/Sphered/Bottle");
		}

		GameObject kept = Main.Ingredients_on_scene[0];
		// A tap further right along the top, at x 300, keeps the current level.
		Example.Run_Command("down 300 1070");
		Example.Run_Command("up 300 1070");
		Assert.Same(kept, Main.Ingredients_on_scene[0]);
	}

	[Fact]
	public void P_saves_a_screenshot_and_Escape_quits()
	{
		// The screenshot is looked for in the parent of the working folder. The stub writes the
		// screen as text, so the file holds the counter's line. Deleting it keeps the Single check
		// valid if the test runs again in this process.
		string folder = Directory.GetParent(Directory.GetCurrentDirectory()).FullName;
		Example.Run_Command("P");
		string screenshot = Assert.Single(Directory.GetFiles(folder, "Screenshot__*.png"));
		Assert.Contains(Line("Ingredients_Count_Text(Clone)"), File.ReadAllText(screenshot));
		File.Delete(screenshot);

		Assert.False(Engine.Quit_requested);
		Example.Run_Command("Escape");
		Assert.True(Engine.Quit_requested);
	}

	[Fact]
	public void The_counter_keeps_its_size_and_place_for_the_screen_and_the_background_pulses()
	{
		// Both offsets move by 420 when the screen turns from 1920×1080 to 1080×1920: x falls from
		// 1022.1 to 602.1 and y rises from 453.6 to 873.6. That is half of the 840-pixel change,
		// and the font size stays 48.
		Assert.Contains("pixelOffset (1022.1, 453.6) fontSize 48", Line("Ingredients_Count_Text(Clone)"));
		Example.Run_Command("size 1080 1920");
		Assert.Contains("pixelOffset (602.1, 873.6) fontSize 48", Line("Ingredients_Count_Text(Clone)"));

		float lowest = 2.0f;
		float highest = 0.0f;
		// 210 frames are 3.5 s at the stub's 1/60 s per frame. Over them the background's alpha
		// must reach about 0.5 at lowest and 1.25 at highest.
		for (int frame = 0; frame < 210; frame++)
		{
			Engine.Run_Frames(1);
			string color = Line("Background/Texture").Split("color (")[1].Split(')')[0];
			float alpha = float.Parse(color.Split(", ")[3], System.Globalization.CultureInfo.InvariantCulture);
			lowest = System.Math.Min(lowest, alpha);
			highest = System.Math.Max(highest, alpha);
		}
		Assert.Equal(0.5f, lowest, 0.01f);
		Assert.Equal(1.25f, highest, 0.01f);
	}

	[Fact]
	public void The_debug_line_shows_the_current_ingredients_effects_when_asked_and_is_off_in_a_release_build()
	{
		// The flag is static and shared with later tests, so finally sets it back even when an
		// assertion fails.
		Main.DEBUG__SHOW_INGREDIENT_EFFECTS = true;
		try
		{
			Example.Run_Command("D");
			string line = Line("Debug_Text");
			foreach (Potion_Effect effect in Type_At(1).Potion_effects)
			{
				// After D, ingredient 1 is current. Each of its effects is listed with Power × 5
				// percent, so a power of 4 reads "20%".
				Assert.Contains(effect.Type_of_effect + " " + effect.Power * 5 + "%; ", line);
			}
		}
		finally
		{
			Main.DEBUG__SHOW_INGREDIENT_EFFECTS = false;
		}

		Main.DEBUG__DEBUG_BUILD = false;
		try
		{
			// The scene is cleared and rebuilt after the flag changes, so the flag is already
			// false when the new objects start. No Debug_Text line may then be drawn.
			Engine.Clear();
			Example.Build_Scene();
			Example.Run_Command("D");
			Assert.Empty(Lines("Debug_Text"));
		}
		finally
		{
			Main.DEBUG__DEBUG_BUILD = true;
		}
	}
}
