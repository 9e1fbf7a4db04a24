/*
 * Moves an ingredient along a single scalar Position: -1.5 is hidden, -1 and -0.5 are waiting
 * slots, 0 is current and 1 is used up. Initialization picks the starting slot from the ID and
 * builds three tints from the ingredient colour. Update then walks Position toward Max_position at
 * 5 units per second, recolouring, rescaling and moving the sprites on each step. The Move_Next
 * methods raise the target slot, and Send_Ingredient sets the target to 1 and a direction, so the
 * piece slides out while fading and is then hidden for good. While current and idle, the piece
 * follows the tap drag.
 */
using UnityEngine;

public class Ingredient_on_Scene : MonoBehaviour 
{
	public enum Moving_State
	{
		Idle,
		Up,
		Down,
		Left,
		Right
	}

	public static Vector2 WORLD_POSITION_IDLE			= new Vector3(0.0f, 0.0f);
	public static Vector2 WORLD_POSITION_SHIFT_HIDDEN	= new Vector3(0.001f, 0.001f);
	public static Vector2 WORLD_POSITION_SHIFT_UP		= new Vector3(0.000f, +0.00285f);
	public static Vector2 WORLD_POSITION_SHIFT_DOWN		= new Vector3(0.000f, -0.0025f);
	public static Vector2 WORLD_POSITION_SHIFT_LEFT		= new Vector3(-0.00285f, 0.000f);
	public static Vector2 WORLD_POSITION_SHIFT_RIGHT	= new Vector3(+0.00285f, 0.000f);
	
	private const float CHANGE_POSITION_SPEED	 	= 5.0f;
	private const float POSITION_USED_INGREDIENT 	= 1.0f;
	private const float POSITION_CURRENT_INGREDIENT	= 0.0f;
	private const float POSITION_NEXT_INGREDIENT_1	= -0.5f;
	private const float POSITION_NEXT_INGREDIENT_2	= -1.0f;
	private const float POSITION_HIDDEN_IGREDIENTS	= -1.5f;
	
	public const float POTION_EFFECTS_INTERVAL_X	 	= 0.0007f;
	public const float POTION_EFFECTS_DISTANCE_BETWEEN_BOTTLE		= 0.0008f;
	public const float POTION_EFFECTS_DISTANCE_BETWEEN_INGREDIENT	= -0.0013f;
	
	private const float SMOOTH_MOVE_KOEF			= 0.0023f;
	private const float SIZE_STANDART				= 1.0f;
	private const float SIZE_HIDDEN					= 0.35f;
	private const float DEPTH_KOEF					= 0.0001f;
	
	/// <summary>
	/// Multipliers and offsets for the three tints; each channel is main*mul + add, clamped to 1.
	/// </summary>
	private float COLOR1_MUX_KOEF		= 1.0f;
	private float COLOR2_MUX_KOEF		= 2.0f;
	private float COLOR3_MUX_KOEF		= 2.0f;
	private float COLOR2_ADD_KOEF		= 0.5f;
	private float COLOR3_ADD_KOEF		= 0.75f;

	[HideInInspector]
	public Vector2	World_position_start_move;

	[HideInInspector]
	private int		ID;
	[HideInInspector]
	private float	Position;
	[HideInInspector]
	private float	Max_position;
	
	[HideInInspector]
	private bool	Hidden;
	[HideInInspector]
	private float 	COLOR1_ADD_KOEF;
	[HideInInspector]
	private Color	Color1;
	[HideInInspector]
	private Color	Color2;
	[HideInInspector]
	private Color	Color3;

	[HideInInspector]
	public Type_of_Ingredient Type_of_ingredient = new Type_of_Ingredient();

	private Moving_State State;

	private Transform _transform;
	private Transform _transformPotionEffects;

	private tk2dClippedSprite	_Sprite1;
	private tk2dClippedSprite	_Sprite2;
	private tk2dClippedSprite	_Sprite3;

	public void Initialization(int num, Type_of_Ingredient type_of_ingredient)
	{
		Type_of_ingredient = type_of_ingredient;
		ID				= num;
		
		Hidden	= false;
		State	= Moving_State.Idle;
		if(ID == 0)
		{
			Max_position = POSITION_CURRENT_INGREDIENT;
		}
		else if(ID == 1)
		{
			Max_position = POSITION_NEXT_INGREDIENT_1;
		}
		else if(ID == 2)
		{
			Max_position = POSITION_NEXT_INGREDIENT_2;
		}
		else
		{
			Max_position = POSITION_HIDDEN_IGREDIENTS;
		}
		
		Position = Max_position;
		
		Color main_color = Type_of_ingredient.Main_color;
		
		// Example for a red channel of 0.3: Color2 gives 0.3*2+0.5 = 1.1 and Color3 gives 1.35, so
		// both clamp to 1.
		Color1 = new Color(main_color.r * COLOR1_MUX_KOEF + COLOR1_ADD_KOEF, main_color.g * COLOR1_MUX_KOEF + COLOR1_ADD_KOEF, main_color.b * COLOR1_MUX_KOEF + COLOR1_ADD_KOEF, 1.0f);
		if(Color1.r > 1.0f) Color1.r = 1.0f;
		if(Color1.g > 1.0f) Color1.g = 1.0f;
		if(Color1.b > 1.0f) Color1.b = 1.0f;
		Color2 = new Color(main_color.r * COLOR2_MUX_KOEF + COLOR2_ADD_KOEF, main_color.g * COLOR2_MUX_KOEF + COLOR2_ADD_KOEF, main_color.b * COLOR2_MUX_KOEF + COLOR2_ADD_KOEF, 1.0f);
		if(Color2.r > 1.0f) Color2.r = 1.0f;
		if(Color2.g > 1.0f) Color2.g = 1.0f;
		if(Color2.b > 1.0f) Color2.b = 1.0f;
		Color3 = new Color(main_color.r * COLOR3_MUX_KOEF + COLOR3_ADD_KOEF, main_color.g * COLOR3_MUX_KOEF + COLOR3_ADD_KOEF, main_color.b * COLOR3_MUX_KOEF + COLOR3_ADD_KOEF, 1.0f);
		if(Color3.r > 1.0f) Color3.r = 1.0f;
		if(Color3.g > 1.0f) Color3.g = 1.0f;
		if(Color3.b > 1.0f) Color3.b = 1.0f;
		
		
		// Awake leaves the sprites inactive. Visible slots are shown here; a hidden one is shown
		// by Update only when it starts to move.
		if(Position > POSITION_HIDDEN_IGREDIENTS)
		{
			if(_Sprite1 != null) _Sprite1.gameObject.SetActive(true);
			if(_Sprite2 != null) _Sprite2.gameObject.SetActive(true);
			if(_Sprite3 != null) _Sprite3.gameObject.SetActive(true);
		}
		
		Change_Color();
		Change_World_Position();
	}

	private void Awake()
	{
		_transform = transform;
		
		_transformPotionEffects = _transform.FindChild("Potion_Effects");
		
		if(_transform.FindChild("Color1") != null)
			_Sprite1 = _transform.FindChild("Color1").GetComponent<tk2dClippedSprite>();
		if(_transform.FindChild("Color2") != null)
			_Sprite2 = _transform.FindChild("Color2").GetComponent<tk2dClippedSprite>();
		if(_transform.FindChild("Color3") != null)
			_Sprite3 = _transform.FindChild("Color3").GetComponent<tk2dClippedSprite>();
		
		
		if(_Sprite1 != null) _Sprite1.gameObject.SetActive(false);
		if(_Sprite2 != null) _Sprite2.gameObject.SetActive(false);
		if(_Sprite3 != null) _Sprite3.gameObject.SetActive(false);
	}

	private void Update()
	{
		if(!Hidden)
		{
			if(Position < Max_position)
			{
				// Exact equality holds because Initialization sets Position to exactly -1.5, and
				// nothing else changes it before its first step.
				if(Position == POSITION_HIDDEN_IGREDIENTS)
				{
					if(_Sprite1 != null) _Sprite1.gameObject.SetActive(true);
					if(_Sprite2 != null) _Sprite2.gameObject.SetActive(true);
					if(_Sprite3 != null) _Sprite3.gameObject.SetActive(true);
				}
				
				// At 60 fps a step is about 0.083, so moving from -0.5 to 0 takes about six
				// frames; any overshoot is clamped back to the target.
				Position += CHANGE_POSITION_SPEED * Time.deltaTime;
				if(Position > Max_position)
				{
					Position = Max_position;
				}

				Change_Color();
				Change_World_Position();
			}
			
			// The clamp lands exactly on 0, so this test is reliable. The drag offset is scaled by
			// 0.0023/dpi; at 160 dpi, a 100-pixel drag moves the piece about 0.0014 world units.
			if(Position == POSITION_CURRENT_INGREDIENT && State == Moving_State.Idle && Main.Tap_pressed) 
			{
				float _koef		= SMOOTH_MOVE_KOEF / Main.Screen_dpi;
				float world_x	= WORLD_POSITION_IDLE.x + (Input.mousePosition.x - Main.Tap_start_position.x) * _koef;
				float world_y	= WORLD_POSITION_IDLE.y + (Input.mousePosition.y - Main.Tap_start_position.y) * _koef;
				World_position_start_move	= new Vector2(world_x, world_y);
				_transform.position 		= new Vector3(world_x, world_y, ID * DEPTH_KOEF);
			}
			else if (Position == POSITION_CURRENT_INGREDIENT && State == Moving_State.Idle) 
			{
				World_position_start_move = WORLD_POSITION_IDLE;
				_transform.position = new Vector3(WORLD_POSITION_IDLE.x, WORLD_POSITION_IDLE.y, ID * DEPTH_KOEF);
			}
			else if(Position < 0.0f)
			{
				World_position_start_move = WORLD_POSITION_IDLE;
			}
			
			// Once Hidden is set, Update does nothing further, so the piece never comes back.
			if(Position >= POSITION_USED_INGREDIENT) 
			{
				Hide_Ingredient();
			}
		}
	}

	private void Change_Color()
	{
		// For waiting slots, brightness is ((1.5 + Position)/1.5)^3: 1 at 0, about 0.30 at -0.5
		// and 0 at -1.5.
		if(Position <= 0.0f)
		{
			float color = Mathf.Pow(((POSITION_HIDDEN_IGREDIENTS - Position)/POSITION_HIDDEN_IGREDIENTS), 3);
			if(_Sprite1 != null) _Sprite1.color = Color1 * new Color(color, color, color, 1.0f);
			if(_Sprite2 != null) _Sprite2.color = Color2 * new Color(color, color, color, 1.0f);
			if(_Sprite3 != null) _Sprite3.color = Color3 * new Color(color, color, color, 1.0f);
		}
		else
		{
			// Past the current slot, only alpha changes, falling linearly from 1 at 0 to 0 at 1.
			float color = (POSITION_USED_INGREDIENT - Position)/POSITION_USED_INGREDIENT;
			if(_Sprite1 != null) _Sprite1.color = Color1 * new Color(1.0f, 1.0f, 1.0f, color);
			if(_Sprite2 != null) _Sprite2.color = Color2 * new Color(1.0f, 1.0f, 1.0f, color);
			if(_Sprite3 != null) _Sprite3.color = Color3 * new Color(1.0f, 1.0f, 1.0f, color);
		}
	}

	private void Change_World_Position()
	{
		Vector2 new_world_position = new Vector2(0.0f, 0.0f);
		
		if(Position <= POSITION_CURRENT_INGREDIENT)
		{
			// Size scales linearly from 0.35 at -1.5 to 1 at 0; at -0.5 it is 0.35 + (1/1.5)*0.65
			// ≈ 0.78.
			float my_size = SIZE_HIDDEN + (Position - POSITION_HIDDEN_IGREDIENTS)/(POSITION_CURRENT_INGREDIENT - POSITION_HIDDEN_IGREDIENTS) * (SIZE_STANDART - SIZE_HIDDEN);
			if(_Sprite1 != null) _Sprite1.scale = new Vector3(my_size, my_size, SIZE_STANDART);
			if(_Sprite2 != null) _Sprite2.scale = new Vector3(my_size, my_size, SIZE_STANDART);
			if(_Sprite3 != null) _Sprite3.scale = new Vector3(my_size, my_size, SIZE_STANDART);
			
			// The offset shrinks from (+0.001, +0.001) at -1.5 to none at 0, so waiting pieces sit
			// slightly up and right.
			new_world_position = WORLD_POSITION_IDLE + -WORLD_POSITION_SHIFT_HIDDEN * Position/(POSITION_CURRENT_INGREDIENT - POSITION_HIDDEN_IGREDIENTS);
			
			// The z value of ID*0.0001 keeps the pieces in a fixed depth order.
			_transform.position = new Vector3(new_world_position.x, new_world_position.y, ID * DEPTH_KOEF);
		}
		else
		{
			if(_Sprite1 != null) _Sprite1.scale = new Vector3(SIZE_STANDART, SIZE_STANDART, SIZE_STANDART);
			if(_Sprite2 != null) _Sprite2.scale = new Vector3(SIZE_STANDART, SIZE_STANDART, SIZE_STANDART);
			if(_Sprite3 != null) _Sprite3.scale = new Vector3(SIZE_STANDART, SIZE_STANDART, SIZE_STANDART);
			
			Vector2 target_position = new Vector2(0.0f, 0.0f);

			// For Idle the target equals the move start, so the piece stays where the drag left
			// it.
			switch(State)
			{
			case Moving_State.Down:
				target_position = WORLD_POSITION_IDLE + WORLD_POSITION_SHIFT_DOWN;
				break;
			case Moving_State.Up:
				target_position = WORLD_POSITION_IDLE + WORLD_POSITION_SHIFT_UP;
				break;
			case Moving_State.Right:
				target_position = WORLD_POSITION_IDLE + WORLD_POSITION_SHIFT_RIGHT;
				break;
			case Moving_State.Left:
				target_position = WORLD_POSITION_IDLE + WORLD_POSITION_SHIFT_LEFT;
				break;
			case Moving_State.Idle:
				target_position = World_position_start_move;
				break;
			}

			// This is a linear blend from the move start to the target, reaching the target at
			// Position 1.
			new_world_position = World_position_start_move + (target_position - World_position_start_move) * Position/(POSITION_USED_INGREDIENT - POSITION_CURRENT_INGREDIENT);

			_transform.position = new Vector3(new_world_position.x, new_world_position.y, ID * DEPTH_KOEF);
		}
		
		// The potion-effects child is always pinned at the down-shifted idle point, whatever this
		// piece's own position.
		_transformPotionEffects.position = WORLD_POSITION_IDLE + Ingredient_on_Scene.WORLD_POSITION_SHIFT_DOWN;
	}

	private void Hide_Ingredient() 
	{
		Hidden = true;
		if(_Sprite1 != null) _Sprite1.gameObject.SetActive(false);
		if(_Sprite2 != null) _Sprite2.gameObject.SetActive(false);
		if(_Sprite3 != null) _Sprite3.gameObject.SetActive(false);
	}

	/// <summary>
	/// Once State is no longer Idle, the drag following in Update stops, and the piece travels
	/// toward 1 in the chosen direction.
	/// </summary>
	public void Send_Ingredient(Moving_State new_state) 
	{
		State			= new_state;
		Max_position	= POSITION_USED_INGREDIENT;
	}

	/// <summary>
	/// The Move_Next methods advance a piece by one slot; Update carries out the motion.
	/// </summary>
	public void Move_Next1_Ingredient()
	{
		Max_position = POSITION_CURRENT_INGREDIENT;
	}

	public void Move_Next2_Ingredient()
	{
		Max_position = POSITION_NEXT_INGREDIENT_1;
	}

	public void Move_Next3_Ingredient()
	{
		Max_position = POSITION_NEXT_INGREDIENT_2;
	}
}
