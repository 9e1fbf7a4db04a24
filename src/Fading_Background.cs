/*
 * Pulses the alpha of the child sprite "Texture" on a cosine between 0.5 and 1.25, its phase
 * gaining 0.03 per frame and wrapping at 2π.
 */
using UnityEngine;

public class Fading_Background : MonoBehaviour 
{
	private const float ANIMATION_SPEED = 0.03f;

	private tk2dClippedSprite	sprite;
	private float animation;

	private void Start()
	{
		sprite = transform.FindChild("Texture").GetComponent<tk2dClippedSprite>();
	}

	private void Update()
	{
		animation += ANIMATION_SPEED;
		if(animation >= 2.0f * Mathf.PI) 
		{
			animation -= 2.0f * Mathf.PI;
		}
		sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.5f + 0.75f * (1.0f + Mathf.Cos(animation)) / 2.0f);
	}
}
