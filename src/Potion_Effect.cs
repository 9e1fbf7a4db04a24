/*
 * Describes one elemental effect that an ingredient or a recipe carries. It holds the element,
 * either an integer strength or a two-value recipe entry, a research flag, and a display color.
 * Both constructors look up the color from the element, so every instance has one once it is
 * created.
 */
using UnityEngine;

public class Potion_Effect
{
	public const int MIN_INGREDIENT_POWER = 1;
	/// <summary>
	/// Type_of_Ingredient.Set_Main_Color divides its power-weighted color sums by this maximum.
	/// </summary>
	public const int MAX_INGREDIENT_POWER = 20;

	public enum Type_of_effects
	{
		Fire,
		Frost,
		Shock,
		Water,
		Earth,
		Air,
		Nature,
		Light,
		Life,
		Death
	};

	public const float PROGRESS_BAR_MIN = 0.1f;
	public const float PROGRESS_BAR_MAX = 0.9f;
	
    public int Power;
    public Type_of_effects Type_of_effect;
    public Color Color_of_effect;

    public bool Researched;
    /// <summary>
    /// Only the second constructor fills this array; the first constructor leaves both entries at
    /// 0.
    /// </summary>
    public float[] Recipe_power = new float[2];

    public Potion_Effect(Type_of_effects type, int power)
    {
        Type_of_effect = type;
        Power = power;
        Researched = false;

        Color_of_effect = Get_Color();
    }

    /// <summary>
    /// This constructor copies just the first two entries, so the array passed in needs at least
    /// two elements. Power stays 0 and Researched stays false by default.
    /// </summary>
    public Potion_Effect(Type_of_effects type, float[] recipe_power)
    {
        Type_of_effect = type;
        Recipe_power[0] = recipe_power[0];
        Recipe_power[1] = recipe_power[1];

        Color_of_effect = Get_Color();
    }

    private Color Get_Color()
    {
        // Any element without a case below gets an error log and this transparent black.
        Color color = new Color(0, 0, 0, 0);

        switch (Type_of_effect)
        {
            case Type_of_effects.Fire: color = new Color(1, 0.5f, 0, 1); break;
            case Type_of_effects.Frost: color = new Color(0.5f, 1f, 1f, 1); break;
            case Type_of_effects.Shock: color = new Color(0.25f, 0, 1f, 1); break;
            case Type_of_effects.Water: color = new Color(0.082f, 0.427f, 1, 1); break;
            case Type_of_effects.Earth: color = new Color(0.53f, 0.33f, 0.15f, 1); break;
            case Type_of_effects.Air: color = new Color(0.8f, 0.8f, 0.8f, 1); break;
            case Type_of_effects.Nature: color = new Color(0, 0.75f, 0, 1); break;
            case Type_of_effects.Light: color = new Color(1, 1, 0.1f, 1); break;
            case Type_of_effects.Life: color = new Color(1, 0.5f, 0.75f, 1); break;
            case Type_of_effects.Death: color = new Color(1, 0, 0, 1); break;
            default: Debug.LogError("No color for effect found: " + Type_of_effect.ToString()); break;
        }

        return color;
    }
}
