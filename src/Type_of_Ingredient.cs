/*
 * Describes one kind of ingredient: its texture, count, ID and carried effects, plus a main color
 * blended from those effects. Potion_on_Scene averages that color into the liquid tint.
 */
using UnityEngine;
using System.Collections.Generic;

public class Type_of_Ingredient
{
    public enum Ingredient_Texture
    {
        Nothing,
        Mushroom,
        Mushroom_Toxic,
        Mushroom_Amanita,
        Mushroom_Russula,
        Mushroom_Agaric,
        Mushroom_Long,
        Flower_Daisy,
        Berries_Strawberry
    }

    /// <summary>
    /// This gray fills the empty part of a bottle in Potion_on_Scene.Change_Color.
    /// </summary>
    public static Color NOTHING_COLOR = new Color(0.15f, 0.15f, 0.15f, 1.0f);

    public Ingredient_Texture Texture_of_ingredient;
    public Color Main_color;
    public int Count_of_ingredients;
    public int ID;

    public List<Potion_Effect> Potion_effects = new List<Potion_Effect>();

    /// <summary>
    /// Weights each effect's color by its Power and divides the sum by MAX_INGREDIENT_POWER. For
    /// example, one Fire effect of power 10 gives (0.5, 0.25, 0, 0.5). Alpha is scaled too, so a
    /// list with no effects yields transparent black. Call this after Potion_effects is filled.
    /// </summary>
    public void Set_Main_Color()
    {
        float[] rgba = new float[4];

        for (int i = 0, count = Potion_effects.Count; i < count; i++)
        {
            rgba[0] += Potion_effects[i].Color_of_effect.r * Potion_effects[i].Power;
            rgba[1] += Potion_effects[i].Color_of_effect.g * Potion_effects[i].Power;
            rgba[2] += Potion_effects[i].Color_of_effect.b * Potion_effects[i].Power;
            rgba[3] += Potion_effects[i].Color_of_effect.a * Potion_effects[i].Power;
        }

        for (int i = 0; i < 4; i++)
        {
            rgba[i] /= Potion_Effect.MAX_INGREDIENT_POWER;
        }

        Main_color = new Color(rgba[0], rgba[1], rgba[2], rgba[3]);
    }


}
