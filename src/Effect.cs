using UnityEngine;

/// <summary>
/// Moves a sprite under its own velocity and optional gravity; Create_Effects puts effects on the
/// scene, and Update takes each one off once its life has run out.
/// </summary>
public class Effect : MonoBehaviour 
{
	public enum Type_of_effect
	{
		None,
		Meat_pixel,
		Giant_meat_pixel,
		Rainbow_pixel
	}

	private const float LIFE__MEAT_PIXEL 	= 1.0f;
	private const float LIFE__RAINBOW_PIXEL = 1.0f;
	
	private const string NAME_MEAT_PIXEL 	= "Meat_Pixel";

	[HideInInspector]
	public bool Lighted = true;
	private Color Main_color;
	private Vector2 Velocity = new Vector2(0, 0);

	[HideInInspector]
	public float Gravity_scale;
	
	[HideInInspector]
	private Transform _transform;
	
	[HideInInspector]
	private float Life;

	[HideInInspector]
	private Effect.Type_of_effect Type;
	
	[HideInInspector]
	private tk2dSprite _sprite;

	private void Awake()
	{
		_transform	= transform;
		_sprite		= GetComponent<tk2dSprite>();
		Main_color	= _sprite.color;
	}

	private void FixedUpdate()
	{
		if(Gravity_scale != 0.0f)
		{
			// Gravity_scale multiplies Physics2D.gravity, so zero leaves Velocity constant and a
			// negative value pulls the effect upward.
			Velocity += Gravity_scale * Physics2D.gravity * Time.deltaTime;
		}
		
		_transform.position += new Vector3(Velocity.x, Velocity.y, 0.0f) * Time.deltaTime;
	}

	private void Update()
	{
		// Once Life runs out the effect leaves the scene, and the type branches are skipped.
		Life -= Time.deltaTime;
		if(Life <= 0.0f)
		{
			Destroy(gameObject);
			return;
		}

		if(Type == Type_of_effect.Meat_pixel || Type == Type_of_effect.Giant_meat_pixel)
		{
		}
		else if(Type == Type_of_effect.Rainbow_pixel)
		{
            
		}
	}

	public static void Create_Effects(Effect.Type_of_effect type_of_effect, Vector3 position, Vector2 start_speed, int count)
	{
		for(int a = 0; a < count; ++a)
		{
			// Every effect gets a random speed from 2.5 up to 15 and a life of 1 second;
			// start_speed and position.z are not passed on.
			Set_Effect_Active_and_Move(type_of_effect, new Vector2(position.x, position.y), 0.0f, Random.Range(2.5f, 15.0f), 1.0f);
		}
	}

	private static bool Set_Effect_Active_and_Move(Effect.Type_of_effect type, Vector2 position, float rotation, float speed, float life)
	{
		bool _result = false;
		
		// Every type of effect is a copy of the one prefab.
		Object prefab = Resources.Load(NAME_MEAT_PIXEL);
		if(prefab != null)
		{
			Effect effect = (Instantiate(prefab) as GameObject).GetComponent<Effect>();
			effect._transform.position = position;
			effect.Type = type;
			effect.Life = life;
			effect.Velocity = new Vector2(Mathf.Cos(rotation), Mathf.Sin(rotation)) * speed;
			_result = true;
		}
		
		return _result;
	}
}
