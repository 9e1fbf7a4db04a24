/*
 * Keeps a GUIText positioned and sized relative to the screen. It recomputes only when the width
 * or height differs from the last check, including the very first check, when both stored values
 * are 0.
 */
using UnityEngine;

public class Text_Resize : MonoBehaviour
{
	public enum Text_Types
	{
		Ingredients_count,
	}

	public Text_Types Text_type;
	
	private int last_width;
	private int last_height;

	private void Start()
	{
		Resize();
	}

	private void Update()
	{
		Resize();
	}

	private void Resize()
	{
		if (last_width != Screen.width || last_height != Screen.height)
		{
			float add_x = 0.0f;
			float add_y = 0.0f;
			float new_size = 0.0f;
			float w = 0;
			float h = 0f;
			
			// h is always the shorter side, so sizes follow the smaller dimension in either
			// orientation. For example, 1920x1080 gives a font size of 1080 * 0.045 = 48.6,
			// truncated to 48.
			if (Screen.width > Screen.height)
			{
				w = Screen.width;
				h = Screen.height;
			}
			else
			{
				h = Screen.width;
				w = Screen.height;
			}
			
			switch (Text_type)
			{
				case Text_Types.Ingredients_count:
					add_x = 0.0575f * h;
					add_y = -0.08f * h;
					new_size = h * 0.045f;
					break;
					
				default: break;
			}

			// The offset is measured from the screen center: at 1920x1080, x = 960 + 62.1 and y =
			// 540 - 86.4.
			gameObject.guiText.pixelOffset = new Vector2((Screen.width * 0.5f) + add_x, (Screen.height * 0.5f) + add_y);
			gameObject.guiText.fontSize = (int)new_size;
		}

		// These are stored after every check so the next frame compares against the current size.
		last_width = Screen.width;
		last_height = Screen.height;
	}
}
