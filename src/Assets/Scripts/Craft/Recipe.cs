using System.Collections.Generic;
using UnityEngine;

// Big ol container for storing items and quantity of items
public struct ItemAmount
{
    public Item item;
    public int amount;
    public ItemAmount(Item i, int n)
    {
        item = i;
        amount = n;
    }
}

// Class to store data about recipes used for crafting!
public class Recipe
{
    //variables
    public string name;
    public List<ItemAmount> input;
    public List<ItemAmount> output;

    //constructor
    public Recipe(string n, List<ItemAmount> i, List<ItemAmount> o)
    {
        input = i;
        output = o;
        name = n;
    }

    // Called to check if an inventory contains the items needed to craft this recipe.
    public bool canCraft(Item[] inventory)
    {
        foreach(ItemAmount i in input) // Iterate over the items needed in the recipe
        {
            int foundItems = 0; // How many of the items have we found so far?
            // This counts slots, not stack sizes: each matching non-null slot adds one. Items
            // match by name only.
            for(int n = 0;n < inventory.Length;n++) // Iterate over all the player's items
            {
                if(inventory[n] != null && inventory[n].name == i.item.name) // Null check to ignore empty slots, we found an item to add!
                {
                    foundItems++; // Add it to foundItems
                }
            }
            if(foundItems < i.amount) // We didn't find enough, so we can't craft this!
            {
                return false;
            }
        }
        return true; // We checked all the items and have enough of them, so we can craft the recipe!
    }

}
