/*
 * Provides a debug text overlay whose static methods write to one GUIText when
 * Main.DEBUG__DEBUG_BUILD is set. In other builds the object disables itself in Start. The static
 * field is assigned only in Start, so calls made before then find it unset.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	private static GUIText _GUIText;
	
	private void Start()
	{
		if (!Main.DEBUG__DEBUG_BUILD)
		{
			gameObject.SetActive(false);
		}
		else
		{
			_GUIText = GetComponent<GUIText>();
		}
	}

	public static void Text(string text)
	{
		if (Main.DEBUG__DEBUG_BUILD)
		{
			_GUIText.text = text;
		}
	}
	
	public static void Add(string add_text)
	{
		if (Main.DEBUG__DEBUG_BUILD)
		{
			_GUIText.text += "\n" + add_text;
		}
	}
	
	/// <summary>
	/// When same_string is true the text goes on the current line; when false it starts a new line,
	/// like the one-argument overload.
	/// </summary>
	public static void Add(string add_text, bool same_string)
	{
		if (Main.DEBUG__DEBUG_BUILD)
		{
			if (!same_string)
			{
				_GUIText.text += "\n" + add_text;
			}
			else
			{
				_GUIText.text += add_text;
			}
		}
	}
}
