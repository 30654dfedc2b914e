/*
 * Plays crafting with the same keys and clicks a player uses, after Game.Clearing. It checks the
 * recipe list, the button labels and highlight, selection by key and by click, what crafting
 * leaves in the inventory, dropping a result when the inventory is full, and closing and reopening
 * the menu with c. A second test calls Recipe.canCraft on a bare item array.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class CraftingTests
{
    /// <summary>
    /// The label is the button's child 0, as Scenes.Button builds it.
    /// </summary>
    static string Label(string button)
    {
        return GameObject.Find(button).transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text;
    }

    [Fact]
    public void TheMenuListsCraftableRecipesAndCraftsTheSelectedOne()
    {
        Game.Load(1);
        Game.Clearing();
        Game.Key("x");
        // Crafting when nothing can be crafted reports that no recipe is selected.
        Assert.Equal("No recipe selected.", Game.Said);
        Game.Give("Log");
        Game.Give("Apple");
        Assert.Equal(new[] { "Campfire", "Club" }, Game.Player.recipesList.Select(r => r.name));
        Assert.Equal(new[] { "Campfire", "Club" }, new[] { Label("RecipeButton0"), Label("RecipeButton1") });
        // Only as many recipe buttons can be found by name as there are recipes.
        Assert.Null(GameObject.Find("RecipeButton2"));
        Assert.Equal(Color.green, GameObject.Find("RecipeButton0").transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().color);
        Game.Key("down");
        Game.Key("up");
        // Down then up lands back on the first recipe, so x crafts the campfire, which uses up the
        // log and leaves the apple.
        Game.Key("x");
        // OrderBy on a bool puts false first, so the apple comes last.
        Assert.Equal(new[] { "campfire", "apple" }, Game.Player.inventory.Where(i => i != null).Select(i => i.name).OrderBy(n => n == "apple"));
        Assert.Empty(Game.Player.recipesList);

        Game.Key("q");
        Game.Click("Slot0");
        Game.Key("d");
        Assert.Equal(new[] { "Cooked apple" }, Game.Player.recipesList.Select(r => r.name));
        // Clicking the recipe that is already selected crafts it. Clicking another recipe, as
        // below, only selects it.
        Game.Click("RecipeButton0");
        Assert.Equal("cooked apple", Game.Player.inventory.Single(i => i != null).name);

        Game.Give("Log");
        Game.Click("RecipeButton1");
        Assert.Equal(1, Game.Player.recipeSelector);
        Game.Player.inventorySize = 0;
        // With no room in the inventory, the crafted club is dropped on the ground as an item.
        Game.Click("RecipeButton1");
        Assert.Equal("You can't carry any more. Dropping excess items on the ground", Game.Said);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Item"), g => g.GetComponent<ItemSetter>().selfItem.name == "club");

        Game.Key("c");
        // c has closed the menu, so its Title can't be found. Pressing c again brings it back.
        Assert.Null(GameObject.Find("Title"));
        Game.Key("x");
        Game.Key("c");
        Assert.NotNull(GameObject.Find("Title"));
    }

    [Fact]
    public void ARecipeNeedsEveryInputInItsAmount()
    {
        Game.Load(1);
        // The spear needs two sticks and one rope, which may sit in any slots of the array.
        Recipe spear = new Recipe("Spear", new List<ItemAmount> { new ItemAmount(new Stick(null), 2), new ItemAmount(new Rope(null), 1) }, new List<ItemAmount>());
        Item[] inventory = new Item[10];
        inventory[3] = new Stick(null);
        inventory[5] = new Rope(null);
        Assert.False(spear.canCraft(inventory));
        inventory[9] = new Stick(null);
        Assert.True(spear.canCraft(inventory));
        inventory[5] = null;
        Assert.False(spear.canCraft(inventory));
    }
}
