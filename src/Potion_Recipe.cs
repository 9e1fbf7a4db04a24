/*
 * Holds the list of effects that make up one potion recipe.
 */
using UnityEngine;
using System.Collections.Generic;

public class Potion_Recipe
{
    public List<Potion_Effect> Potion_effects = new List<Potion_Effect>();
}
