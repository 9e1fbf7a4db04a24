/*
 * Builds and runs one randomly generated potion-mixing level and reads player input each frame.
 * Start_New_Game rebuilds all shared static state in a fixed order: level values, a set of
 * distinct effects, ingredient types whose effect powers split one power pool, a queue of
 * ingredient objects, and then three potion recipes drawn from a mix of queued ingredients. Each
 * frame, taps, swipes or keys send the ingredient at the front of the queue into one of three
 * potions, or down to reveal one of its effects. Calculate_Potion then measures each recipe
 * effect's concentration against the recipe's range. Every method reads and writes the same static
 * fields, so the build order in Start_New_Game matters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Main : MonoBehaviour
{
	/// <summary>
	/// Applied to Application.targetFrameRate in Awake.
	/// </summary>
	private const int MAX_FPS = 120;
	/// <summary>
	/// Fallback used when Screen.dpi reports 1 or less; INCH_TO_CENTIMETERS turns that dpi into
	/// pixels per centimetre for the swipe threshold.
	/// </summary>
	public const float SCREEN_DEFAULT_DPI = 160;
	public const float INCH_TO_CENTIMETERS = 2.54f;
	
	/// <summary>
	/// Swipe length in centimetres; Check_Swipe needs 0.5 * dpi / 2.54 pixels, so at 160 dpi a drag
	/// of about 31.5 pixels counts as a swipe.
	/// </summary>
	private const float SWIPE_RADIUS = 0.5f;
	
	/// <summary>
	/// Used in three places: the share of the queue mixed into each recipe (100 * 0.1 = 10
	/// ingredients), the full-potion divisor, and the lower offset and minimum width of a recipe
	/// range in Get_Recipe.
	/// </summary>
	private const float COUNT_OF_INGREDIENTS_NEEDED_FOR_RECIPE_KOEF = 0.1f;
	
	/// <summary>
	/// Assigned in Awake from the AudioSource on this same GameObject.
	/// </summary>
	public static AudioSource Sound_Source;
	
	/// <summary>
	/// Start_Tap sets this and Stop_Tap clears it; while it is true, Check_Swipe measures the
	/// distance from Tap_start_position every frame.
	/// </summary>
	public static bool Tap_pressed;
	public static Vector2 Tap_start_position;
	
	/// <summary>
	/// While true, PC_Build returns false inside the Windows and OSX editors, so the editor takes
	/// the mobile control path.
	/// </summary>
	public static bool DEBUG__ONLY_MOBILE = true;
	/// <summary>
	/// Ingredient effects are printed only when both DEBUG__DEBUG_BUILD and
	/// DEBUG__SHOW_INGREDIENT_EFFECTS are true; DEBUG__RESET_SAVE makes Awake load default progress
	/// instead of reading the save.
	/// </summary>
	public static bool DEBUG__DEBUG_BUILD = true;
	public static bool DEBUG__SHOW_INGREDIENT_EFFECTS = false;
	public static bool DEBUG__RESET_SAVE = false;
	
	
	
	
	
	/// <summary>
	/// Overwritten in Awake with the device's reported dpi.
	/// </summary>
	public static float Screen_dpi = SCREEN_DEFAULT_DPI;
	
	
	/// <summary>
	/// Queue of ingredient objects in sending order; the element at Current_ingredient_num is the
	/// one at the front.
	/// </summary>
	public static List<GameObject> Ingredients_on_scene = new List<GameObject>();
	
	/// <summary>
	/// Holds Count_of_effects distinct effect types; a type's position here is its slot in the
	/// per-effect arrays of Get_Recipe and Calculate_Potion.
	/// </summary>
	static List<Potion_Effect.Type_of_effects> Potion_Effects_List = new List<Potion_Effect.Type_of_effects>();
	/// <summary>
	/// Each type's ID equals its index here, and Change_Researched_Ingredients uses an ID directly
	/// as an index into this list.
	/// </summary>
	static List<Type_of_Ingredient> Ingredient_Type_List = new List<Type_of_Ingredient>();
	
	static int Count_of_effects; /// Число эффектов у ингредиентов (0..Last)
	static int Count_of_ingredient_types;
	
	/// <summary>
	/// Range for the number of effects per ingredient, taken as ceil(Random.Range(min, max)); with
	/// 0.75 and 2.75 the result is 1, 2 or 3.
	/// </summary>
	static float Min_ingredient_effects;
	static float Max_ingredient_effects;
	
	static int Count_of_ingredients_on_scene;
	
	/// <summary>
	/// Range for the number of effects in a recipe, also rounded up; 1.8 and 3.5 give 2 to 4,
	/// though Get_Recipe stops early when it runs out of non-zero effects.
	/// </summary>
	static float Min_quest_effects;
	static float Max_quest_effects;
	
	/// <summary>
	/// Minimum divisor for potion concentration in Calculate_Potion; it equals 10 with 100 queued
	/// ingredients.
	/// </summary>
	public static int Concentration_full_potion;
	
	static Potion_Recipe Recipe_up;     /// Рецепт зелья в колбе наверху
	static Potion_Recipe Recipe_right;  /// Рецепт зелья в колбе справа
	static Potion_Recipe Recipe_left;   /// Рецепт зелья в колбе слева
	
	/// <summary>
	/// Chooses which of the three potions Create_Potion_Recipe builds.
	/// </summary>
	private enum Type_of_recipes
	{
		up,
		right,
		left,
	}
	
	
	
	static int Current_ingredient_num = 0; /// <summary> Текущий подходящий к котелу ингредиент (в очереди) </summary>
	
	static GameObject Potion_up;   /// Объект котелка сверху
	static GameObject Potion_right;   /// Объект котелка справа
	static GameObject Potion_left;   /// Объект котелка слева
	
	/// <summary>
	/// Root of one hidden child per ingredient type, named by the type's ID; only the child for the
	/// front ingredient's type is shown.
	/// </summary>
	public static GameObject Researched_effects;
	
	
	static GameObject Ingredients_Count_Text; /// Текст — сколько ингредиентов осталось
	
	
	
	/// <summary>
	/// Левел старт
	/// </summary>
	static void Start_New_Game ()
	{
		// When Start_Tap triggers a restart, Stop_Tap clears the tap it has just set, so that
		// press is not later read as a swipe.
		Test.Text (string.Empty);
		Stop_Tap ();
		
		Current_ingredient_num = 0;
		// Set_Level_Values must run first because every builder reads its counts. Types come
		// before scene ingredients, which pick types and raise their counts, and recipes come last
		// because Get_Recipe spends those counts.
		Set_Level_Values ();
		Create_Potion_Effects_List ();
		Create_Potion_Ingredients_List ();
		
		Create_Ingredients_on_Scene ();
		
		Create_Potion_Recipes ();
		
		Sound.Reset_Sound ();
	}
	
	
	static void Set_Level_Values ()
	{
		Count_of_effects = Get_Number_of_Effects ();
		Count_of_ingredient_types = Get_Number_of_Ingredient_Types ();
		Min_ingredient_effects = Get_Min_Ingredient_Effects ();
		Max_ingredient_effects = Get_Max_Ingredient_Effects ();
		Count_of_ingredients_on_scene = Get_Count_of_Ingredients_on_Scene ();
		Min_quest_effects = Get_Min_Quest_Effects ();
		Max_quest_effects = Get_Max_Quest_Effects ();
		// Get_Concentration_Full_Potion reads Count_of_ingredients_on_scene, so it has to run
		// after that field is set above.
		Concentration_full_potion = Get_Concentration_Full_Potion ();
	}
	
	
	/// <summary>
	/// Создание списка имеющихся эффектов
	/// </summary>
	static void Create_Potion_Effects_List ()
	{
		// i stays 0, so the loop always removes the head element until the list is empty; the
		// same loop clears the lists in the two methods below.
		for (int i = 0; i < Potion_Effects_List.Count; )
		{
			Potion_Effect.Type_of_effects effect = Potion_Effects_List [i];
			Potion_Effects_List.Remove (effect);
		}
		
		// Draws random enum values until Count_of_effects distinct ones are stored; i advances
		// only on a new value, so duplicates are just drawn again. Get_Number_of_Effects caps the
		// count at the enum size, so a full set can always be reached.
		for (int i = 0; i < Count_of_effects; )
		{
			Potion_Effect.Type_of_effects new_effect;
			new_effect = Random_Enum<Potion_Effect.Type_of_effects>();
			
			bool unique_flag = true;
			
			for (int j = 0; j < i; j++)
			{
				if (new_effect == Potion_Effects_List[j])
				{
					unique_flag = false;
					break;
				}
			}
			
			if (unique_flag == false)
			{
				continue;
			}
			
			Potion_Effects_List.Add (new_effect);
			i++;
		}
	}
	
	
	/// <summary>
	/// Создание списка видов ингредиентов со свосйтвами для каждого
	/// </summary>
	static void Create_Potion_Ingredients_List ()
	{
		// Replaces the whole researched-effects panel, so the previous level's per-type containers
		// go with it.
		Destroy (Researched_effects);
		Researched_effects = Instantiate (Resources.Load ("Researched_Effects")) as GameObject;
		// Placed above the idle ingredient position by POTION_EFFECTS_DISTANCE_BETWEEN_INGREDIENT.
		Researched_effects.transform.position = Ingredient_on_Scene.WORLD_POSITION_IDLE + new Vector2 (0, Ingredient_on_Scene.POTION_EFFECTS_DISTANCE_BETWEEN_INGREDIENT);
		
		
		
		for (int e = 0; e < Ingredient_Type_List.Count; )
		{
			Type_of_Ingredient ingredient = Ingredient_Type_List [e];
			Ingredient_Type_List.Remove (ingredient);
		}
		
		for (int i = 0; i < Count_of_ingredient_types; i++)
		{
			Type_of_Ingredient ingredient = new Type_of_Ingredient ();
			
			// ID equals the index the type gets in Ingredient_Type_List once it is added below.
			ingredient.ID = i;
			
			// Draws until the texture is not Nothing, so the enum needs at least one other value
			// or this never ends.
			do
			{
				ingredient.Texture_of_ingredient = Random_Enum<Type_of_Ingredient.Ingredient_Texture>();
			}
			while (ingredient.Texture_of_ingredient == Type_of_Ingredient.Ingredient_Texture.Nothing);
			
			
			
			// Each ingredient splits the same pool of MAX_INGREDIENT_POWER among its effects.
			int power = Potion_Effect.MAX_INGREDIENT_POWER;
			int count_of_effects = Mathf.CeilToInt (UnityEngine.Random.Range (Min_ingredient_effects, Max_ingredient_effects));
			
			for (int j = 0; j < count_of_effects; j++)
			{
				int power_effect = 0;
				
				if (j == count_of_effects - 1)
				{
					power_effect = power;
				}
				else
				{
					// Int Random.Range excludes its upper bound, so each earlier effect leaves at
					// least one point for every later effect, and the last effect takes the
					// remainder, making the powers sum to the pool. For example, with a pool of 10
					// and 3 effects, the first draw is at most 8.
					power_effect = UnityEngine.Random.Range (Potion_Effect.MIN_INGREDIENT_POWER, 1 + power - (count_of_effects - 1 - j));
					power -= power_effect;
				}
				
				Potion_Effect.Type_of_effects Type;
				
				while (true)
				{
					bool flag = true;
					
					// Redraws until the type differs from the j effects already on this
					// ingredient.
					Type = Potion_Effects_List [UnityEngine.Random.Range (0, Count_of_effects)];
					
					for (int k = 0; k < j; k++)
					{
						if (Type == ingredient.Potion_effects[k].Type_of_effect)
						{
							flag = false;
							break;
						}
					}
					
					if (flag)
					{
						break;
					}
				}
				
				ingredient.Potion_effects.Add (new Potion_Effect (Type, power_effect));
			}
			
			
			
			
			ingredient.Set_Main_Color ();
			
			Ingredient_Type_List.Add (ingredient);
			
			
			
			
			// Builds this type's hidden panel, named by ID, which Change_Researched_Ingredients
			// later looks up.
			Create_Researched_Potion_Effects (ingredient);
		}
	}
	
	
	static void Create_Researched_Potion_Effects (Type_of_Ingredient ingredient_type)
	{
		GameObject Ingredient_Type_Container = new GameObject ();
		// The ID string is the key FindChild uses to locate this container.
		Ingredient_Type_Container.name = Convert.ToString (ingredient_type.ID);
		
		Ingredient_Type_Container.transform.parent = Researched_effects.transform;
		Ingredient_Type_Container.transform.localPosition = new Vector3 (0, 0, 0);
		
		int count_of_effects = ingredient_type.Potion_effects.Count;
		for (int i = 0; i < count_of_effects; i++)
		{
			// The prefab path is the effect enum's name, so every effect needs a matching resource
			// under Potion_Effects.
			GameObject effect = Instantiate (Resources.Load ("Potion_Effects/" + Convert.ToString (ingredient_type.Potion_effects[i].Type_of_effect))) as GameObject;
			effect.transform.parent = Ingredient_Type_Container.transform;
			effect.transform.name = effect.transform.name.Split ('(')[0]; //чтобы были портреты без приписки (Clone)
			// Centres the icons: the offset is (i - (n - 1) / 2) intervals, so 3 effects sit at
			// -1, 0 and +1 intervals.
			effect.transform.localPosition = new Vector3 ((-(count_of_effects) * 0.5f + 0.5f + i) * Ingredient_on_Scene.POTION_EFFECTS_INTERVAL_X, 0, 0);
			
			// The effect's share of the ingredient's power pool, from 0 to 1.
			float Effect_Power = (float)ingredient_type.Potion_effects[i].Power/Potion_Effect.MAX_INGREDIENT_POWER;
			
			// Small shares are raised to PROGRESS_BAR_MIN, and shares above PROGRESS_BAR_MAX but
			// below 1 are lowered to it; a share of exactly 1, from a single-effect ingredient,
			// stays full.
			if (Effect_Power < Potion_Effect.PROGRESS_BAR_MIN)
			{
				Effect_Power = Potion_Effect.PROGRESS_BAR_MIN;
			}
			else if (Effect_Power > Potion_Effect.PROGRESS_BAR_MAX && Effect_Power < 1)
			{
				Effect_Power = Potion_Effect.PROGRESS_BAR_MAX;
			}
			
			effect.GetComponent<Potion_Effect_on_Scene>().Update_GUI (Effect_Power, true, 0, 0);
			// Known starts hidden; Change_Researched_Ingredients switches Known and Unknown as
			// effects are researched.
			effect.transform.FindChild("Known").gameObject.SetActive (false);
		}
		
		// Stays hidden until its type reaches the front of the queue.
		Ingredient_Type_Container.gameObject.SetActive (false);
	}




	/// <summary>
	/// Создание ингредиентов, находящихся в стопке левела
	/// </summary>
	static void Create_Ingredients_on_Scene ()
	{
		// Index 0 is used on every pass: each old object is destroyed and then removed, until the
		// list is empty.
		for (int i = 0; i < Ingredients_on_scene.Count; )
		{
			Destroy (Ingredients_on_scene [i]);

			GameObject ingredient = Ingredients_on_scene [i];
			Ingredients_on_scene.Remove (ingredient);
		}
		
		Destroy (Ingredients_Count_Text);

		for (int i = 0; i < Count_of_ingredients_on_scene; i++)
		{
			Type_of_Ingredient ingredient_type = Ingredient_Type_List[UnityEngine.Random.Range(0, Count_of_ingredient_types)];
			// Counts queued ingredients per type; Get_Recipe later spends these counts.
			ingredient_type.Count_of_ingredients++;
			
			// The prefab is chosen by the type's texture enum name.
			GameObject new_ingredient = Instantiate (Resources.Load ("Ingredients/" + Convert.ToString (ingredient_type.Texture_of_ingredient))) as GameObject;
			Ingredients_on_scene.Add (new_ingredient);
			
			// Passes the queue position, which Ingredient_on_Scene receives along with its type.
			new_ingredient.GetComponent<Ingredient_on_Scene>().Initialization (i, ingredient_type);
		}


		Ingredients_Count_Text = Instantiate (Resources.Load ("Texts/Ingredients_Count_Text")) as GameObject;
		
		// Shows the full queue length; Send_Ingredient lowers it on each send.
		Ingredients_Count_Text.guiText.text = Convert.ToString (Count_of_ingredients_on_scene);
		
		// Shows the panel for the first ingredient's type with nothing to hide. This needs a
		// non-empty queue and Current_ingredient_num already reset to 0.
		Change_Researched_Ingredients (-1, Ingredients_on_scene[Current_ingredient_num].GetComponent<Ingredient_on_Scene>().Type_of_ingredient.ID);
	}
	
	
	
	static void Create_Potion_Recipes ()
	{
		// Old potion objects are removed before new ones take over the same fields.
		Destroy (Potion_up);
		Destroy (Potion_right);
		Destroy (Potion_left);
		
		// Order matters: each Get_Recipe spends per-type counts, so the upper potion draws from
		// the full tallies and the left potion from what the others leave.
		Create_Potion_Recipe (Type_of_recipes.up);
		Create_Potion_Recipe (Type_of_recipes.right);
		Create_Potion_Recipe (Type_of_recipes.left);
	}
	
	
	static void Create_Potion_Recipe (Type_of_recipes recipe_type)
	{
		switch (recipe_type)
		{
		// Each case runs the same steps for its potion: new recipe, instantiated prefab, name,
		// link to Potion_on_Scene, position offset from idle, recipe fill, then icons. Get_Recipe
		// has to run before the icons, because the icons are built from recipe.Potion_effects.
		case Type_of_recipes.up:
				Recipe_up = new Potion_Recipe ();
				
				Potion_up = Instantiate (Resources.Load ("Potion")) as GameObject;
				Potion_up.name = "Potion_Up";
				
				Potion_up.GetComponent<Potion_on_Scene>().Recipe = Recipe_up;
				Potion_up.transform.position = Ingredient_on_Scene.WORLD_POSITION_IDLE + Ingredient_on_Scene.WORLD_POSITION_SHIFT_UP;
				
				Get_Recipe (Recipe_up);
				Create_Potion_Effect_Icons_and_Bars (Recipe_up, Potion_up);
			
			break;
			
		case Type_of_recipes.right:
				Recipe_right = new Potion_Recipe ();
				
				Potion_right = Instantiate (Resources.Load ("Potion")) as GameObject;
				Potion_right.name = "Potion_Right";
				
				Potion_right.GetComponent<Potion_on_Scene>().Recipe = Recipe_right;
				Potion_right.transform.position = Ingredient_on_Scene.WORLD_POSITION_IDLE + Ingredient_on_Scene.WORLD_POSITION_SHIFT_RIGHT;
				
				Get_Recipe (Recipe_right);
				Create_Potion_Effect_Icons_and_Bars (Recipe_right, Potion_right);
			
			break;
			
		case Type_of_recipes.left:
				Recipe_left = new Potion_Recipe ();
				
				Potion_left = Instantiate (Resources.Load ("Potion")) as GameObject;
				Potion_left.name = "Potion_Left";
				
				Potion_left.GetComponent<Potion_on_Scene>().Recipe = Recipe_left;
				Potion_left.transform.position = Ingredient_on_Scene.WORLD_POSITION_IDLE + Ingredient_on_Scene.WORLD_POSITION_SHIFT_LEFT;
				
				Get_Recipe (Recipe_left);
				Create_Potion_Effect_Icons_and_Bars (Recipe_left, Potion_left);
			
			break;
		}
	}
	
	
	static void Get_Recipe (Potion_Recipe recipe)
	{
		/// Колличество ингредиентов, которое требуется для зелья
		int count_of_ingredients = (int)(Count_of_ingredients_on_scene * COUNT_OF_INGREDIENTS_NEEDED_FOR_RECIPE_KOEF);
		// Mixes toward count_of_ingredients, (int)(100 * 0.1) = 10, and counts the ingredients
		// actually mixed, which may be fewer if the tallies run out.
		int count_of_reach_ingredients = 0;
		
		/// Реальная концентрация зелья (должна быть одинакова)
		Potion_Effect[] potion_effects = new Potion_Effect[Count_of_effects];
		
		//инициализация
		for (int i = 0; i < potion_effects.Length; i++)
		{
			// Slot i holds Potion_Effects_List[i] and starts at power 0.
			potion_effects[i] = new Potion_Effect (Potion_Effects_List[i], 0);
		}
		

		/// Собирает рабочее зелье, которое состоит из определённой суммы ингредиентов
		for (int i = 0; i < Count_of_ingredient_types; i++)
		{
			bool break_flag = false;
			
			// Takes queued ingredients type by type in ID order and adds each one's effect powers
			// to the matching slot. It lowers the type's remaining count as it goes, and since j
			// rises while the count falls, it takes about half of them, rounded up: 4 queued gives
			// 2 taken, 5 gives 3.
			for (int j = 0; j < Ingredient_Type_List[i].Count_of_ingredients; j++)
			{
				///  прибавление к найденным концентрациям эффектов данного тысяча первого ингредиента
				for (int k = 0; k < Ingredient_Type_List[i].Potion_effects.Count; k++)
				{
					// папались ингредиенты — ищем, какой эффект и друг в друга
					int index = -1;
					// Ingredient effects were drawn from Potion_Effects_List, the same set as
					// these slots, so a matching slot is found.
					for (int e = 0; e < potion_effects.Length; e++)
					{
						if (potion_effects[e].Type_of_effect == Ingredient_Type_List[i].Potion_effects[k].Type_of_effect)
						{
							index = e;
							break;
						}
					}
					
					potion_effects[index].Power += Ingredient_Type_List[i].Potion_effects[k].Power;
				}
				
				Ingredient_Type_List[i].Count_of_ingredients--;
				count_of_reach_ingredients++;
				
				// Reaching the target also ends the outer type loop through break_flag.
				if (count_of_reach_ingredients >= count_of_ingredients)
				{
					break_flag = true;
					break;
				}
				
				if (j >= Ingredient_Type_List[i].Count_of_ingredients)
				{
					break;
				}
			}
			
			if (break_flag)
			{
				break;
			}
		}
		
		
		/// Зелье находится в квесте
		int count_of_quest_ingredients = Mathf.CeilToInt (UnityEngine.Random.Range (Min_quest_effects, Max_quest_effects));
		
		
		///  храним наиболее сильные эффекты
		int[] first_indexes = new int[count_of_quest_ingredients];
		// -1 marks an unused entry; filled entries are slots already chosen for this recipe.
		for (int i = 0; i < count_of_quest_ingredients; i++)
		{
			first_indexes[i] = -1;
		}
		
		
		/// Поиск N максимальных по мощности эффектов
		for (int z = 0; z < count_of_quest_ingredients; z++)
		{
			/// найти максимальный эффект, который не встречался ранее;
			int index = -1,
			    max = 0;
			// Each pass picks the strongest slot not yet chosen. Because the test is a strict >
			// starting from 0, zero-power slots are never chosen, and on a tie the first slot
			// wins.
			for (int j = 0; j < potion_effects.Length; j++)
			{
				/// проверка по истории — встречался ранее или нет
				bool flag = false;
				
				for (int k = 0; k < count_of_quest_ingredients; k++)
				{
					if (j == first_indexes [k])
					{
						flag = true;
						break;
					}
				}
				
				if (flag == false)
				{
					if (potion_effects[j].Power > max)
					{
						max = potion_effects[j].Power;
						index = j;
					}
				}
			}
			
			/// максимальный не нулевой найден
			if (index != -1)
			{
				/// запоминаем его (для того, чтобы потом его не проверять)
				first_indexes[z] = index;
				
				// The recipe's allowed concentration range for this effect.
				float left_value = 0;
				float right_value = 0;
				
				while (true)
				{
					bool exit_flag = false;
					
					// Average share of the pool per mixed ingredient, the same scale
					// Calculate_Potion uses; an effect totalling 3 pools across 10 mixed
					// ingredients gives 0.3.
					float koef = (float)max/count_of_reach_ingredients/Potion_Effect.MAX_INGREDIENT_POWER;
					
					// A weak effect of 0.15 or less gets the range 0 to koef plus 0.025 to 0.05,
					// and the loop exits at once.
					if (koef <= 0.15f)
					{
						left_value = 0;
						right_value = koef + UnityEngine.Random.Range (0.025f, 0.05f);
						
						exit_flag = true;
					}
					else
					{
						// Otherwise, a 75% branch sets a range from koef - 0.1 to koef + 0 to 0.2,
						// clipped to [0, 1], and retries unless it is at least 0.1 wide. For koef
						// 0.3 this gives roughly 0.2 to between 0.3 and 0.5.
						float random_value = UnityEngine.Random.Range (0f, 100f);
						
						if (random_value <= 75)
						{
							left_value = koef - COUNT_OF_INGREDIENTS_NEEDED_FOR_RECIPE_KOEF;
							
							right_value = koef + UnityEngine.Random.Range (0, 0.2f);
							
							if (left_value < 0)
							{
								left_value = 0;
							}
							
							if (right_value > 1)
							{
								right_value = 1;
							}
							
							if (right_value-left_value >= COUNT_OF_INGREDIENTS_NEEDED_FOR_RECIPE_KOEF)
							{
								exit_flag = true;
							}
						}
						else
						{
							// The other 25% gives an open-ended range from koef - 0.05 up to 1.
							left_value = koef - 0.05f;
							right_value = 1;
							
							exit_flag = true;
						}
					}

					if (exit_flag)
					{
						break;
					}
				}               
				
				// Calculate_Potion reads the stored pair as Recipe_power[0] and Recipe_power[1].
				recipe.Potion_effects.Add (new Potion_Effect (potion_effects[index].Type_of_effect, new float [] { left_value, right_value }));
			}
			/// все остальные эффекты нулевые — зелье всё собрано — выход
			else
			{
				// Every remaining slot is zero, so the recipe keeps fewer effects than were drawn.
				break;
			}
		}
	}
	
	
	
	static void Create_Potion_Effect_Icons_and_Bars (Potion_Recipe recipe, GameObject potion_object)
	{
		int N = recipe.Potion_effects.Count;
		for (int i = 0; i < N; i++)
		{
			GameObject effect_icon = Instantiate (Resources.Load("Potion_Effects/" + Convert.ToString (recipe.Potion_effects[i].Type_of_effect))) as GameObject;
			// Calculate_Potion finds each icon under the Potion_Effects child by effect name,
			// which is why the clone suffix is removed on the next line.
			effect_icon.transform.parent = potion_object.transform.FindChild("Potion_Effects");
			effect_icon.transform.name = effect_icon.transform.name.Split ('(')[0]; //чтобы были портреты без приписки (Clone)
			// Uses the same centring as the researched panel, raised by
			// POTION_EFFECTS_DISTANCE_BETWEEN_BOTTLE above the potion.
			effect_icon.transform.position = potion_object.transform.position + new Vector3 ((-N * 0.5f + 0.5f + i) * Ingredient_on_Scene.POTION_EFFECTS_INTERVAL_X, Ingredient_on_Scene.POTION_EFFECTS_DISTANCE_BETWEEN_BOTTLE, 0);
			// Recipe icons show their effect as known from the start.
			effect_icon.transform.FindChild("Unknown").gameObject.SetActive (false);
		}
		
		
		
		// Gives the bars their first values from the ingredients the potion currently holds.
		Calculate_Potion (recipe, potion_object);
	}

	public static void Calculate_Potion (Potion_Recipe recipe, GameObject potion_object)
	{
		/// <summary> Собранная концентрация эффектов в зелье (отображается после каждого добавления ингредиента в котелок)</summary>
		Potion_Effect[] potion_current_effects_values = new Potion_Effect[Count_of_effects];
		
		for (int i = 0; i < potion_current_effects_values.Length; i++)
		{
			potion_current_effects_values[i] = new Potion_Effect (Potion_Effects_List[i], 0);
		}
		
		// Sums the effect powers of every ingredient in this potion into per-effect slots.
		for (int i = 0; i < potion_object.GetComponent<Potion_on_Scene>().Potion_ingredients.Count; i++)
		{
			Type_of_Ingredient ingredient_type = potion_object.GetComponent<Potion_on_Scene>().Potion_ingredients[i].GetComponent<Ingredient_on_Scene>().Type_of_ingredient;
			
			
			/// прибавляем к найденным концентрациям эффектов данного тысяча первого ингредиента
			for (int j = 0; j < ingredient_type.Potion_effects.Count; j++)
			{
				/// находим номер текущего эффекта в списке эффектов current
				int index_power = 0;
				for (int k = 0; k < Potion_Effects_List.Count; k++)
				{
					if (ingredient_type.Potion_effects[j].Type_of_effect == potion_current_effects_values[k].Type_of_effect)
					{
						index_power = k;
						break;
					}
	            }
				
				/// пробавляем мощность текущего эффекта к текущему состоянию
				potion_current_effects_values[index_power].Power += ingredient_type.Potion_effects [j].Power;
			}
		}

			
		/// Есть ли перебор — проверка по факту выполнения рецепта
		int count_of_reach_effects = 0; 
		// Only effects in the recipe are measured and drawn; others added by ingredients are
		// summed but not shown.
		for (int i = 0; i < potion_current_effects_values.Length; i++)
		{
			/// Проверка на то, является ли текущий эффект нужным нам для зелья
			bool isInRecipe = false;
			for (int j = 0; j < recipe.Potion_effects.Count; j++)
			{
				if (recipe.Potion_effects[j].Type_of_effect == potion_current_effects_values[i].Type_of_effect)
				{
					isInRecipe = true;
	            }
	        }
			
			
			if (isInRecipe)
			{
				float power = 0;
				
				int count_of_ingredients_in_potion = potion_object.GetComponent<Potion_on_Scene>().Potion_ingredients.Count;
				
				// The divisor is the ingredient count, but never less than
				// Concentration_full_potion. For example, 4 ingredients holding 2 pools of an
				// effect give 2 / 10 = 0.2, not 2 / 4.
				if (count_of_ingredients_in_potion < Concentration_full_potion)
				{
					count_of_ingredients_in_potion = Concentration_full_potion;
				}
	            
				
				power = (float)potion_current_effects_values[i].Power/Potion_Effect.MAX_INGREDIENT_POWER/count_of_ingredients_in_potion;
				
				/// лол какой костыльный, но другого пока что не придумал
				for (int j = 0; j < recipe.Potion_effects.Count; j++)
				{
					/// определение состояния, в котором находится текущий эффект — одинакового с рецептом, не совпадает и превосходит
					if (recipe.Potion_effects[j].Type_of_effect == potion_current_effects_values[i].Type_of_effect)
					{
						// Inclusive at both ends; each recipe effect inside its range counts once.
						if (power >= recipe.Potion_effects[j].Recipe_power[0] && power <= recipe.Potion_effects[j].Recipe_power[1])
						{
							count_of_reach_effects++;
						}
						break;
					}
				}
				
				
				// Relies on the icon names set in Create_Potion_Effect_Icons_and_Bars matching the
				// effect enum names.
				GameObject Effect_on_potion = potion_object.transform.FindChild("Potion_Effects").FindChild (potion_current_effects_values[i].Type_of_effect.ToString()).gameObject;
				for (int j = 0; j < recipe.Potion_effects.Count; j++)
				{
					if (recipe.Potion_effects[j].Type_of_effect == potion_current_effects_values[i].Type_of_effect)
					{
						Effect_on_potion.GetComponent<Potion_Effect_on_Scene>().Update_GUI( power, true, recipe.Potion_effects[j].Recipe_power[0], recipe.Potion_effects[j].Recipe_power[1] );
						break;
					}
				}
			}
		}
		
		// Complete only when every recipe effect is within its range; the non-zero test keeps an
		// empty recipe from counting.
		if (count_of_reach_effects == recipe.Potion_effects.Count && count_of_reach_effects != 0)
		{
			Test.Text ("Potion complete! (Need 3 to win)");
		}
	}
	
	
	
	#region Параметры генератора
	/// <summary>
	/// Получить число доступных эффектов
	/// </summary>
	static int Get_Number_of_Effects ()
	{
		// Starts at 6 and is capped at the number of enum values, so Create_Potion_Effects_List
		// can find enough distinct values.
		int count = 6;
		int count_of_available = Count_Enum<Potion_Effect.Type_of_effects>();
		
		if (count > count_of_available)
		{
			count = count_of_available;
		}

		return count;
	}
	
	/// <summary>
	/// Получить число доступных видов ингредиентов
	/// </summary>
	static int Get_Number_of_Ingredient_Types ()
	{
		int count = 15;
		
		return count;
	}
	
	
	/// <summary>
	/// Получить min число свойств на ингредиент
	/// </summary>
	static float Get_Min_Ingredient_Effects ()
	{
		// Capped at 19 and at the enum size minus 1; the same caps apply to the maximum below.
		float count = 0.75f;
		
		if (count > 19)
		{
			count = 19;
		}
		
		if (count > Count_Enum<Potion_Effect.Type_of_effects>()-1)
		{
			count = Count_Enum<Potion_Effect.Type_of_effects>()-1;
		}
		
		return count;
	}
	
	/// <summary>
	/// Получить max число свойств на ингредиент
	/// </summary>
	static float Get_Max_Ingredient_Effects ()
	{
		float count = 2.75f;
		
		if (count > 19)
		{
			count = 19;
		}
		
		if (count > Count_Enum<Potion_Effect.Type_of_effects>()-1)
		{
			count = Count_Enum<Potion_Effect.Type_of_effects>()-1;
		}
		
		return count;
	}
	
	
	/// <summary>
	/// Получить число ингредиентов, выпадающих на стопку уровня
	/// </summary>
	static int Get_Count_of_Ingredients_on_Scene ()
	{
		// Queue length; through the 0.1 factor it also sets the 10-ingredient recipe mix and the
		// full-potion divisor.
		int count = 100;
				
		return count;
	}
	
	
	/// <summary>
	/// Получить min число разновидностей ингредиентов в квесте
	/// </summary>
	static float Get_Min_Quest_Effects ()
	{
		float count = 1.8f;
		
		return count;
	}
	
	/// <summary>
	/// Получить max число разновидностей ингредиентов в квесте
	/// </summary>
	static float Get_Max_Quest_Effects ()
	{
		float count = 3.5f;
		
		return count;
	}

	/// <summary>
	/// Получить min колличество ингредиентов, которое должно быть в залелье
	/// </summary>
	static int Get_Concentration_Full_Potion ()
	{
		int count = (int)(Count_of_ingredients_on_scene * COUNT_OF_INGREDIENTS_NEEDED_FOR_RECIPE_KOEF);
		
		return count;
	}
	#endregion
	

	
	
	
	#region Unity functions
	void Awake ()
	{
		// Changes resolution only on PC builds.
		Set_Max_Screen_Resolution ();
		
		Application.targetFrameRate = MAX_FPS;
		
		Screen_dpi = Screen.dpi;
		
		// A reported dpi of 1 or less is treated as unknown and replaced by 160.
		if (Screen_dpi <= 1)
		{
			Screen_dpi = SCREEN_DEFAULT_DPI;
		}
		
		
		
		// The two conditions are exact opposites, so either the save is read or default progress
		// is set, never both.
		if (PlayerPrefs.HasKey ("first_game") && PlayerPrefs.GetInt ("first_game") != 1 && !DEBUG__RESET_SAVE)
		{
			Save.Read_from_Disk ();
		}
		
		if (!PlayerPrefs.HasKey ("first_game") || PlayerPrefs.GetInt ("first_game") == 1 || DEBUG__RESET_SAVE)
		{
			Save.Set_Default_Progress ();
		}
		
		
		Sound_Source = gameObject.GetComponent<AudioSource>();
		
		
		
		
		// All four orientations are allowed and the screen rotates with the device.
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		
		Screen.autorotateToPortrait = true;
		Screen.autorotateToPortraitUpsideDown = true;
		
		Screen.orientation = ScreenOrientation.AutoRotation;
		
		// Handles one touch at a time.
		Input.multiTouchEnabled = false;
	}
	
	
	void Start ()
	{
		// Runs after Awake, so dpi and save state are ready before the first level is built.
		Start_New_Game ();
	}
	
	
	void Update ()
	{
		On_Update ();
	}
	#endregion
	
	
	
	
	#region Game functions
	/// <summary>
	/// Обновление жизни игры каждый кадр
	/// </summary>
	void On_Update ()
	{
		// Check_Swipe runs before the tap handlers, so a press that starts this frame is first
		// measured next frame.
		Sound.Sound_Cooldowns ();
		
		Control_Common ();
		Control_PC ();
		
		Control_Mobile ();

		
		Debug_Show_Current_Ingredient ();
	}
	
	
	
	private static void Control_Common ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit ();
		}
		
		Check_Swipe ();
	}
	
	
	
	private static void Control_PC ()
	{
		// PC_Build decides whether this method or Control_Mobile handles taps, so only one of them
		// acts each frame.
		if (PC_Build ())
		{
			if (Input.GetMouseButtonDown (0))
			{
				Start_Tap ();
			}
			if (Input.GetMouseButtonUp (0))
			{
	            Stop_Tap ();
	        }
			
			
			
			if (Input.GetKeyDown (KeyCode.R))
			{
    	        Start_New_Game ();
        	}
			
			
			
			
			// Keys send the same four directions as swipes.
			if (Input.GetKeyDown (KeyCode.W) || Input.GetKeyDown (KeyCode.UpArrow))
			{
				Send_Ingredient_Up ();
			}
			if (Input.GetKeyDown (KeyCode.S) || Input.GetKeyDown (KeyCode.DownArrow))
			{
				Send_Ingredient_Down ();
			}
			if (Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown (KeyCode.LeftArrow))
			{
				Send_Ingredient_Left ();
			}
			if (Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.RightArrow))
			{
				Send_Ingredient_Right ();
			}
			
			
			
			if (Input.GetKeyDown (KeyCode.P))
			{
				// The file name uses the current time with ':', '/' and spaces replaced, plus
				// Time.time to tell apart captures taken in the same second.
				Application.CaptureScreenshot ("..\\Screenshot__" + DateTime.Now.ToString().Replace (':', '-').Replace ('/', '_').Replace (' ', '_') + "__" + Time.time + ".png");
				Debug.Log ("Screenshot captured");
			}
		}
	}
	
	
	
	
	private static void Control_Mobile ()
	{
		if (!PC_Build ())
		{
			if (Input.GetMouseButtonDown (0))
			{
				Start_Tap ();
			}
			if (Input.GetMouseButtonUp (0))
			{
				Stop_Tap ();
			}
		}
	}
	
	/// <summary>
	/// Up, Right and Left feed a potion; Down researches the ingredient instead.
	/// </summary>
	static void Send_Ingredient_Up ()
	{
		Send_Ingredient (Ingredient_on_Scene.Moving_State.Up); // Текущий подходящий к котелу ингредиент (в очереди)
	}
	
	static void Send_Ingredient_Down ()
	{
		Send_Ingredient (Ingredient_on_Scene.Moving_State.Down); // Текущий подходящий к котелу ингредиент (в очереди)
	}
	
	static void Send_Ingredient_Left ()
	{
		Send_Ingredient (Ingredient_on_Scene.Moving_State.Left); // Текущий подходящий к котелу ингредиент (в очереди)
	}
	
	static void Send_Ingredient_Right ()
	{
		Send_Ingredient (Ingredient_on_Scene.Moving_State.Right); // Текущий подходящий к котелу ингредиент (в очереди)
	}
	
	
	
	
	private static void Check_Swipe ()
	{
		if (Tap_pressed)
		{
			// Input.mousePosition is in screen pixels, the same units as the threshold below.
			Vector2 finish_pos = Input.mousePosition;
			
			
			
			float now_distance = Vector2.Distance (finish_pos, Tap_start_position);
			float min_swipe_distance = SWIPE_RADIUS * Screen_dpi/INCH_TO_CENTIMETERS;
			
			if (now_distance >= min_swipe_distance)
			{
				// Atan2 returns -π to π, with 0 pointing right. At or beyond 3π/4 either way is
				// left, π/4 up to that is up, -π/4 up to π/4 is right, and the rest is down. A
				// drag of (10, 40) pixels gives about 1.33 rad, which is up.
				float angle = Mathf.Atan2 (finish_pos.y-Tap_start_position.y, finish_pos.x-Tap_start_position.x);
				
				// свайп влево
				if (angle >= 3 * Mathf.PI / 4 || angle <= -3 * Mathf.PI / 4)
				{
					Send_Ingredient_Left ();
				}
				// вверх
				else if (angle >= Mathf.PI / 4)
				{
					Send_Ingredient_Up ();
				}
				// вправо
				else if (angle >= -Mathf.PI / 4)
				{
					Send_Ingredient_Right ();
				}
				// или вниз
				else
				{
					Send_Ingredient_Down ();
				}
				
				// Ends the press so one drag sends at most one ingredient.
				Stop_Tap ();
			}
		}
	}
	
	static void Start_Tap ()
	{
		Tap_start_position = Input.mousePosition;
		Tap_pressed = true;
		
		//кнопка New Game
		if (Tap_start_position.x < Screen.width * 0.15f && Tap_start_position.y > Screen.height * 0.85f)
		{
			Start_New_Game ();
		}
	}
	
	static void Stop_Tap ()
	{
		Tap_pressed = false;
	}
	
	
	static void Debug_Show_Current_Ingredient ()
	{
		if (DEBUG__DEBUG_BUILD)
		{
			if (DEBUG__SHOW_INGREDIENT_EFFECTS)
			{
				// The bound check keeps the queue index valid once every ingredient has been sent.
				if (Current_ingredient_num < Count_of_ingredients_on_scene)
				{
					string Effects_Text = string.Empty;
					
					Type_of_Ingredient ingredient_type = Ingredients_on_scene[Current_ingredient_num].GetComponent<Ingredient_on_Scene>().Type_of_ingredient;
					
					string Effects_String = string.Empty;
					for (int i = 0; i < ingredient_type.Potion_effects.Count; i++)
					{
						Effects_String += Convert.ToString (ingredient_type.Potion_effects[i].Type_of_effect) + " " + ingredient_type.Potion_effects[i].Power * 5 + "%; ";
					}
					
					
					Effects_Text = "Effects — [ " + Effects_String + "];";
					
					Test.Text (Effects_Text);
				}
				else
				{
					Test.Text ("No more ingredients!");
				}
			}
		}
	}


	/// <summary>
	/// Отправить текущий подходящий к котелу ингредиент (в очереди)
	/// </summary>
	static void Send_Ingredient (Ingredient_on_Scene.Moving_State new_state)
	{
		// Counter example: with 100 queued and index 0, the text shows 99; the last send hides the
		// text instead of showing 0.
		if (Current_ingredient_num < Count_of_ingredients_on_scene)
		{
			/// Текст — сколько ингредиентов осталось
			if (Current_ingredient_num == Count_of_ingredients_on_scene - 1)
			{
				Ingredients_Count_Text.guiText.enabled = false;
			}
			else
			{
				Ingredients_Count_Text.guiText.text = Convert.ToString (Count_of_ingredients_on_scene - Current_ingredient_num - 1);
			}


			GameObject ingredient = Ingredients_on_scene[Current_ingredient_num];
			
			// The three potion directions play a bump and add the ingredient object to that
			// potion; Down marks one more effect of its type as researched.
			switch (new_state)
			{
				case Ingredient_on_Scene.Moving_State.Up:
					Potion_up.GetComponent<Potion_on_Scene>().Play_Bump_Animation ();
					Potion_up.GetComponent<Potion_on_Scene>().Add_Ingredient (ingredient);
					
					break;
			
				case Ingredient_on_Scene.Moving_State.Right:
					Potion_right.GetComponent<Potion_on_Scene>().Play_Bump_Animation ();
					Potion_right.GetComponent<Potion_on_Scene>().Add_Ingredient (ingredient);
					
					break;
			
				case Ingredient_on_Scene.Moving_State.Left:
					Potion_left.GetComponent<Potion_on_Scene>().Play_Bump_Animation ();
					Potion_left.GetComponent<Potion_on_Scene>().Add_Ingredient (ingredient);
					
					break;
			
				case Ingredient_on_Scene.Moving_State.Down:
					Research_Ingredient (ingredient.GetComponent<Ingredient_on_Scene>().Type_of_ingredient);
					
					break;
			}
			
			// The ingredient object itself is told which way it was sent.
			Ingredients_on_scene[Current_ingredient_num].GetComponent<Ingredient_on_Scene>().Send_Ingredient (new_state);
			
			
			
			#region Продвинуть
			/// Если текущий ингредиент не последний в списке ингредиентов левела
			if (Current_ingredient_num + 1 < Count_of_ingredients_on_scene)
			{
				/// Продвинуть вперёд следующий ингредиент
				Ingredients_on_scene[Current_ingredient_num + 1].GetComponent<Ingredient_on_Scene>().Move_Next1_Ingredient ();
				
				
				/// Если следующий после этого тоже не последний
				if (Current_ingredient_num + 2 < Count_of_ingredients_on_scene)
				{
					/// Продвинуть и его
					Ingredients_on_scene[Current_ingredient_num + 2].GetComponent<Ingredient_on_Scene>().Move_Next2_Ingredient ();
					
					
					// Only the three ingredients after the sent one are moved forward here, each
					// by its own step method.
					if (Current_ingredient_num + 3 < Count_of_ingredients_on_scene)
					{
						Ingredients_on_scene[Current_ingredient_num + 3].GetComponent<Ingredient_on_Scene>().Move_Next3_Ingredient ();
					}
				}
			}
			#endregion
			
			
			
			
			// Hides the sent type's panel and shows the next type's, or nothing after the last.
			// When both share a type the panel stays up and only its Known and Unknown marks
			// refresh, which is how a Down research appears at once.
			if (Current_ingredient_num + 1 < Count_of_ingredients_on_scene)
			{
				Change_Researched_Ingredients (Ingredients_on_scene[Current_ingredient_num].GetComponent<Ingredient_on_Scene>().Type_of_ingredient.ID, Ingredients_on_scene[Current_ingredient_num + 1].GetComponent<Ingredient_on_Scene>().Type_of_ingredient.ID);
			}
			else
			{
				Change_Researched_Ingredients (Ingredients_on_scene[Current_ingredient_num].GetComponent<Ingredient_on_Scene>().Type_of_ingredient.ID, -1);
			}
			
			
			
		}
		else
		{
			Test.Text ("No more ingredients!");
		}
	
		// Incremented on every call, even after the queue runs out; the < checks keep later calls
		// on the no-more-ingredients path.
		Current_ingredient_num++;
	}
	
	/// <summary>
	/// Исследовать ингредиент из текущего типа
	/// </summary>
	/// <returns>
	/// Получилось ли?
	/// </returns>
	static bool Research_Ingredient (Type_of_Ingredient ingredient_type)
	{
		bool flag = false;
		
		// Marks the first unresearched effect of the type, one per call. The mark is on the type,
		// so every ingredient of that type shares it; the method returns false once all effects
		// are known.
		for (int i = 0; i < ingredient_type.Potion_effects.Count; i++)
		{
			if (ingredient_type.Potion_effects [i].Researched == false)
			{
				flag = true;
				ingredient_type.Potion_effects [i].Researched = true;
				break;
			}
		}
		
		return flag;
	}
	
	
	
	
	
	static void Change_Researched_Ingredients (int hide_id, int show_id)
	{
		// Nothing is toggled when both IDs match, so a panel that is already visible stays
		// visible.
		if (show_id != hide_id)
		{
			if (show_id >= 0)
			{
				Researched_effects.transform.FindChild(Convert.ToString (show_id)).gameObject.SetActive (true);
			}
			
			if (hide_id >= 0)
			{
				Researched_effects.transform.FindChild(Convert.ToString (hide_id)).gameObject.SetActive (false);
			}
		}
		
		// show_id is used directly as an index into Ingredient_Type_List, which holds because a
		// type's ID equals its index.
		if (show_id >= 0)
		{
			for (int i = 0; i < Ingredient_Type_List[show_id].Potion_effects.Count; i++)
			{
				if (Ingredient_Type_List[show_id].Potion_effects[i].Researched)
				{
					Researched_effects.transform.FindChild(Convert.ToString (show_id)).FindChild(Ingredient_Type_List[show_id].Potion_effects[i].Type_of_effect.ToString ()).FindChild("Unknown").gameObject.SetActive (false);
					Researched_effects.transform.FindChild(Convert.ToString (show_id)).FindChild(Ingredient_Type_List[show_id].Potion_effects[i].Type_of_effect.ToString ()).FindChild("Known").gameObject.SetActive (true);
				}
				else
				{
					Researched_effects.transform.FindChild(Convert.ToString (show_id)).FindChild(Ingredient_Type_List[show_id].Potion_effects[i].Type_of_effect.ToString ()).FindChild("Unknown").gameObject.SetActive (true);
					Researched_effects.transform.FindChild(Convert.ToString (show_id)).FindChild(Ingredient_Type_List[show_id].Potion_effects[i].Type_of_effect.ToString ()).FindChild("Known").gameObject.SetActive (false);
				}
			}
		}
	}
	#endregion
	
	
	
	#region Вспомогательные функции
	/// <summary>
	/// Установить максимальное разшение экрана для сборок на ПК
	/// </summary>
	private static void Set_Max_Screen_Resolution ()
	{
		if (PC_Build ())
		{
			Resolution[] Resolutions = Screen.resolutions;
			
			if (Resolutions.Length > 0)
			{
				// Uses the last entry of Screen.resolutions, in fullscreen, and does nothing when
				// the list is empty.
				Screen.SetResolution (Resolutions[Resolutions.Length - 1].width, Resolutions[Resolutions.Length - 1].height, true);
			}
		}
	}
	
	
	
	public static bool PC_Build ()
	{
		bool PC_Build__flag = false;
		
		// Editors count as PC only when DEBUG__ONLY_MOBILE is false; the listed desktop and web
		// players are PC, and any other platform is mobile.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			if (!DEBUG__ONLY_MOBILE)
			{
				PC_Build__flag = true;
			}
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.FlashPlayer || Application.platform == RuntimePlatform.MetroPlayerX64 || Application.platform == RuntimePlatform.MetroPlayerX86 || Application.platform == RuntimePlatform.MetroPlayerARM || Application.platform == RuntimePlatform.NaCl || Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			PC_Build__flag = true;
		}
		
		return PC_Build__flag;
	}
	
	
	
	/// <summary>
	/// Получить случайное существующее значение енума
	/// </summary>
	public static T Random_Enum <T> ()
	{
		T[] values = (T[])Enum.GetValues(typeof (T));  //получили список значений
		
		// Int Random.Range excludes its upper bound, so each index from 0 to Length - 1 can be
		// drawn.
		return values [UnityEngine.Random.Range (0, values.Length)];
	}
	
	/// <summary>
	/// Получить количесвто доступных вариантов енума
	/// </summary>
	public static int Count_Enum <T> ()
	{
		T[] values = (T[])Enum.GetValues(typeof (T));  //получили список значений
		
		return values.Length;
	}
	#endregion
}
