using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share one engine: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, on an emptied engine, in a folder of its own.
/// </summary>
public abstract class Game_Test
{
	static Game_Test()
	{
		string folder = Path.Combine(Path.GetTempPath(), "potions-tests-" + Guid.NewGuid().ToString("N"), "run");
		Directory.CreateDirectory(folder);
		Directory.SetCurrentDirectory(folder);
	}

	protected Game_Test()
	{
		Engine.Clear();
		Example.Build_Scene();
	}

	protected static string[] Lines(string path) => Engine.Screen_Text().Split('\n').Where(line => line.StartsWith(path)).ToArray();

	protected static string Line(string path) => Assert.Single(Lines(path + ": "));

	/// <summary>
	/// Main's cauldron: Potion_up, Potion_right or Potion_left.
	/// </summary>
	protected static GameObject Cauldron(string field) => (GameObject)typeof(Main).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

	protected static Potion_on_Scene Potion(string field) => Cauldron(field).GetComponent<Potion_on_Scene>();

	protected static T Part<T>(GameObject root, string path) where T : Component
	{
		Transform part = root.transform;
		foreach (string name in path.Split('/'))
		{
			part = part.FindChild(name);
		}
		return part.GetComponent<T>();
	}

	public static void Assert_Color(float r, float g, float b, float a, Color color)
	{
		Assert.Equal(r, color.r, 0.001f);
		Assert.Equal(g, color.g, 0.001f);
		Assert.Equal(b, color.b, 0.001f);
		Assert.Equal(a, color.a, 0.001f);
	}

	protected static Type_of_Ingredient Type_At(int index) => Main.Ingredients_on_scene[index].GetComponent<Ingredient_on_Scene>().Type_of_ingredient;
}
