/*
 * Checks how Potion_Effect sets power, range and colour from its effect type, including the
 * transparent-black fallback that logs an error, and how Set_Main_Color adds effect colours
 * weighted by power over 20.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Potion_Effect_Tests
{
	[Fact]
	public void Ingredient_effect_keeps_its_power_and_gets_its_opaque_colour()
	{
		Potion_Effect effect = new Potion_Effect(Potion_Effect.Type_of_effects.Fire, 7);

		Assert.Equal(Potion_Effect.Type_of_effects.Fire, effect.Type_of_effect);
		Assert.Equal(7, effect.Power);
		Assert.False(effect.Researched);
		Game_Test.Assert_Color(1, 0.5f, 0, 1, effect.Color_of_effect);
		foreach (Potion_Effect.Type_of_effects type in Enum.GetValues(typeof(Potion_Effect.Type_of_effects)))
		{
			Assert.Equal(1, new Potion_Effect(type, 1).Color_of_effect.a);
		}
	}

	[Fact]
	public void Recipe_effect_copies_the_two_range_ends_and_has_no_power()
	{
		float[] range = { 0.2f, 0.6f, 0.9f };

		Potion_Effect effect = new Potion_Effect(Potion_Effect.Type_of_effects.Water, range);
		// Changing the caller's array after construction must not reach the effect, so the range
		// is held as its own copy.
		range[0] = 0.0f;

		Assert.Equal(new float[] { 0.2f, 0.6f }, effect.Recipe_power);
		Assert.Equal(0, effect.Power);
		Game_Test.Assert_Color(0.082f, 0.427f, 1, 1, effect.Color_of_effect);
		// The constructor reads the second entry, so a one-element range throws.
		Assert.Throws<IndexOutOfRangeException>(() => new Potion_Effect(Potion_Effect.Type_of_effects.Water, new float[] { 0.2f }));
	}

	[Fact]
	public void Unknown_effect_type_logs_an_error_and_is_transparent_black()
	{
		TextWriter error = Console.Error;
		StringWriter log = new StringWriter();
		// The error stream is redirected so the logged message can be read, and the finally block
		// restores it for later tests.
		Console.SetError(log);
		try
		{
			Potion_Effect effect = new Potion_Effect((Potion_Effect.Type_of_effects)99, 5);

			Game_Test.Assert_Color(0, 0, 0, 0, effect.Color_of_effect);
			Assert.Contains("No color for effect found: 99", log.ToString());
		}
		finally
		{
			Console.SetError(error);
		}
	}

	[Fact]
	public void Main_color_is_the_power_weighted_sum_of_effect_colours_over_20()
	{
		Type_of_Ingredient ingredient = new Type_of_Ingredient();
		ingredient.Potion_effects.Add(new Potion_Effect(Potion_Effect.Type_of_effects.Fire, 10));
		ingredient.Set_Main_Color();
		// Fire (1, 0.5, 0, 1) at power 10 is scaled by 10/20 = 0.5.
		Game_Test.Assert_Color(0.5f, 0.25f, 0, 0.5f, ingredient.Main_color);

		ingredient.Potion_effects.Add(new Potion_Effect(Potion_Effect.Type_of_effects.Frost, 10));
		ingredient.Set_Main_Color();
		// Adding Frost at power 10 implies a Frost colour of (0.5, 1, 1, 1), since half of it plus
		// half of Fire gives these values.
		Game_Test.Assert_Color(0.75f, 0.75f, 0.5f, 1, ingredient.Main_color);
	}
}
