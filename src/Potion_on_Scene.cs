/*
 * Represents a bottle that collects ingredient objects, tints its liquid from their colors and has
 * Main recompute its recipe after each addition. Awake picks the skin first, then activates the
 * matching child under "Skins" and caches its sprites. That order matters because Change_Color
 * writes to the liquid sprite. Play_Bump_Animation starts a short scale pulse, and Update advances
 * it every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Potion_on_Scene : MonoBehaviour
{
	private const float BUMP_NORMAL_SIZE = 1.0f;
	private const float BUMP_BIG_SIZE = 1.4f;
	private const float MAX_BUMP_ANIMATION = 1.0f;
	private const float BUMP_ANIMATION_SPEED = 10.0f;

    public enum Bottle_Skin
    {
		Standart,
		Sphered,
        Secret,
		Star,
    }

	public Bottle_Skin Skin;

	private tk2dClippedSprite Sprite_bottle;
	private tk2dClippedSprite Sprite_liquid;

	private float Bump_animation = 0;
	private bool Bumping = false;

    public Potion_Recipe Recipe = new Potion_Recipe();

    public List<GameObject> Potion_ingredients = new List<GameObject>();

    private void Awake()
    {
        // Skin has to be set before the loop below compares child names against it.
        Set_Bottle_Skin();

		foreach (Transform child in transform.FindChild("Skins"))
		{ 
			// A child must be named exactly like the enum value, or the two sprites stay
			// unassigned.
			if (child.name == Skin.ToString())
			{
				child.gameObject.SetActive(true);

				Sprite_bottle = child.FindChild("Bottle").GetComponent<tk2dClippedSprite>();
				Sprite_liquid = child.FindChild("Liquid").GetComponent<tk2dClippedSprite>();
				
			} 
			else
			{
				child.gameObject.SetActive(false);
			}
		}

        Change_Color();
        Change_Potion_Effects();
	}

    private void Update()
    {
        if (Bumping)
        {
            // The value runs from -1 to 1 at 10 units per second, which is about 0.2 s per pulse.
            Bump_animation += BUMP_ANIMATION_SPEED * Time.deltaTime;
            if (Bump_animation >= MAX_BUMP_ANIMATION)
            {
                // Resetting to -1 before the size is computed makes the final frame land back at
                // normal size.
                Bump_animation = -MAX_BUMP_ANIMATION;
                Bumping = false;
            }
            
			// Scale peaks at 1.4 when the value is 0 and is 1.0 at ±1. For example, -0.5 gives 1 +
			// 0.4 * 0.5 = 1.2.
			float new_size = BUMP_NORMAL_SIZE + (BUMP_BIG_SIZE - BUMP_NORMAL_SIZE) * (1f - Mathf.Abs(Bump_animation));

            Sprite_bottle.scale = new Vector3(new_size, new_size, 1);
			Sprite_liquid.scale = new Vector3(new_size, new_size, 1);
        }
    }

    public void Add_Ingredient(GameObject added_ingredient)
    {
        Potion_ingredients.Add(added_ingredient);
        Change_Color();
        Change_Potion_Effects();
    }

	private void Change_Color()
	{
		Color color = new Color(0.0f, 0.0f, 0.0f, 0.0f);

        // At full concentration or above, the color is the plain average of the ingredients. Below
        // it, each ingredient weighs 1/Concentration_full_potion and the empty slots add
        // NOTHING_COLOR. For example, with a full count of 4 and one ingredient, the result is 1/4
        // of its color plus 3/4 gray.
        if (Potion_ingredients.Count >= Main.Concentration_full_potion)
        {
            for (int i = 0; i < Potion_ingredients.Count; i++)
            {
                color += Potion_ingredients[i].GetComponent<Ingredient_on_Scene>().Type_of_ingredient.Main_color / Potion_ingredients.Count;
            }
        }
        else
        {
            for (int i = 0; i < Potion_ingredients.Count; i++)
            {
                color += Potion_ingredients[i].GetComponent<Ingredient_on_Scene>().Type_of_ingredient.Main_color / Main.Concentration_full_potion;
            }

            for (int i = Potion_ingredients.Count; i < Main.Concentration_full_potion; i++)
            {
                color += Type_of_Ingredient.NOTHING_COLOR / Main.Concentration_full_potion;
            }
        }

        Sprite_liquid.color = color;
	}

    private void Change_Potion_Effects()
    {
        Main.Calculate_Potion(Recipe, gameObject);
    }

    private void Set_Bottle_Skin()
    {
        Skin = Bottle_Skin.Sphered;
    }

    public void Play_Bump_Animation()
    {
        Bumping = true;
        // Starting again from -1 restarts the pulse even if one is already running.
        Bump_animation = -MAX_BUMP_ANIMATION;
    }

}
