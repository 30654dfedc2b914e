/*
 * Checks the item, plant and corpse rules by driving the loaded game scene through the Game
 * helpers. Every test loads scene 1 and most first move the player to a clearing. They then spawn
 * prefabs, press keys or click slots, and read the last announcement line, the player's inventory
 * and the items lying on the board. The clearing starts with no items, plants or corpses, so
 * anything found there was put there by the test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests
{
    /// <summary>
    /// Keeps every Item-tagged object whose position matches the cell exactly and returns the item
    /// names sorted, so duplicates stay and spawn order does not matter when comparing arrays.
    /// </summary>
    static string[] ItemsAt(Vector2Int at)
    {
        return GameObject.FindGameObjectsWithTag("Item").Where(g => g.transform.position.x == at.x && g.transform.position.y == at.y).Select(g => g.GetComponent<ItemSetter>().selfItem.name).OrderBy(n => n).ToArray();
    }

    [Fact]
    public void PickingUpTakesWhatLiesHereUpToSixItems()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        // The clearing is empty, so g gets the empty-ground message.
        Game.Key("g");
        Assert.Equal("There's nothing on the ground.", Game.Said);
        // Seven apples lie on one tile and g is pressed seven times. The first six presses fill
        // the inventory, the seventh finds it full, and one apple stays on the ground.
        for (int i = 0; i < 7; i++) Game.Spawn("Items/Apple", at.x, at.y);
        for (int i = 0; i < 7; i++) Game.Key("g");
        Assert.Equal("You can't carry any more.", Game.Said);
        Assert.Equal(6, Game.Player.numItemsInInventory);
        Assert.Equal(6, Game.Player.inventory.Count(i => i != null && i.name == "apple"));
        Assert.Single(ItemsAt(at));
    }

    [Fact]
    public void HarvestingTakesTheBerryBushesApplesAndSaysWhyNot()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        // Harvesting fails three ways before it succeeds: with no plant, with a plain bush, and
        // with a berry bush that has no apples yet.
        Game.Key("h");
        Assert.Equal("There's no plant here.", Game.Said);
        GameObject bush = Game.Spawn("Plants/Bush", at.x, at.y);
        Game.Key("h");
        Assert.Equal("This plant can't be harvested.", Game.Said);
        Object.Destroy(bush);
        GameObject berryBush = Game.Spawn("Plants/BerryBush", at.x, at.y);
        Game.Key("h");
        Assert.Equal("There's nothing to be harvested here.", Game.Said);
        // Reaches the plant behind the prefab so its turns can be run directly until it bears its
        // first apple.
        BerryBush plant = (BerryBush)berryBush.GetComponent<PlantSetter>().selfPlant;
        while (plant.items.Count == 0) plant.TakeTurn();
        // One apple shows the one-berry sprite.
        Assert.Equal("Bush1Berry", berryBush.GetComponent<SpriteRenderer>().sprite.name);
        // The apple goes to the first inventory slot and the bush's list is left empty.
        Game.Key("h");
        Assert.Equal("apple", Game.Player.inventory[0].name);
        Assert.Empty(plant.items);
    }

    [Fact]
    public void ABerryBushGrowsNoMoreThanThreeApples()
    {
        Game.Load(1);
        BerryBush plant = (BerryBush)Game.Spawn("Plants/BerryBush", 0, 0).GetComponent<PlantSetter>().selfPlant;
        // Runs far more turns than the cap needs, so the count and sprite settle at three.
        for (int i = 0; i < 5000; i++) plant.TakeTurn();
        Assert.Equal(3, plant.items.Count);
        Assert.Equal("Bush3Berry", plant.selfObject.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ButcheringACorpseLeavesItsBonesAndMeat()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        Game.Key("b");
        Assert.Equal("There is nothing here to butcher. Try standing over a corpse.", Game.Said);
        GameObject corpse = Game.Spawn("Corpses/TriceratopsCorpse", at.x, at.y);
        // Runs one frame so the spawned corpse is set up before b looks for it.
        Game.Frames(1);
        Game.Key("b");
        // Unity's overloaded equality makes a destroyed object compare equal to null. The tile is
        // left with two bones and four meat, shown sorted by ItemsAt.
        Assert.True(corpse == null);
        Assert.Equal(new[] { "bone", "bone", "meat", "meat", "meat", "meat" }, ItemsAt(at));
        Assert.Empty(Game.Here.corpseLayer);
    }

    [Fact]
    public void ACorpseDecaysIntoBonesAtItsMaxDecay()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        GameObject corpse = Game.Spawn("Corpses/MicroraptorCorpse", at.x + 2, at.y);
        Corpse dead = corpse.GetComponent<CorpseSetter>().selfCorpse;
        // The corpse starts two short of maxDecay. The first turn leaves it one short and it
        // stays; the second reaches maxDecay and swaps it for a single bone.
        dead.decay = dead.maxDecay - 2;
        Game.Key("space");
        Assert.True(corpse != null);
        Game.Key("space");
        Assert.True(corpse == null);
        Assert.Equal(new[] { "bone" }, ItemsAt(new Vector2Int(at.x + 2, at.y)));
    }

    [Fact]
    public void InventoryModesEatEquipUnequipUseAndDropThroughTheSlots()
    {
        Game.Load(1);
        Game.Clearing();
        Game.Give("Apple");
        Game.Give("Log");
        // In z mode a slot click equips. The apple is not equipable and Slot5 is empty.
        Game.Key("z");
        Game.Click("Slot0");
        Assert.Equal("That item is not equipable.", Game.Said);
        Game.Click("Slot5");
        Assert.Equal("There's nothing to equip in that slot.", Game.Said);
        // In e mode a slot click eats. The second click finds Slot0 empty because eating removed
        // the apple, and the log keeps its place in Slot1.
        int hunger = Game.Player.selfCreature.hunger;
        Game.Key("e");
        Game.Click("Slot0");
        Assert.Equal("The apple restored 5 hunger.", Game.Said);
        Assert.Equal(hunger + 5, Game.Player.selfCreature.hunger);
        Game.Click("Slot0");
        Assert.Equal("There's nothing to eat in that slot.", Game.Said);
        Game.Key("u");
        Game.Click("Slot0");
        Assert.Equal("There's nothing to use in that slot.", Game.Said);

        // Equipping the log from Slot1 gives armor 5 and leaves the pack empty. Clicking Armor in
        // the same mode returns the log to the first free slot, Slot0.
        Game.Key("z");
        Game.Click("Slot1");
        Assert.Equal(new[] { 5, 0 }, new[] { Game.Player.selfCreature.armorValue, Game.Player.numItemsInInventory });
        Game.Click("Armor");
        Assert.Equal(new[] { 0, 1 }, new[] { Game.Player.selfCreature.armorValue, Game.Player.numItemsInInventory });
        Assert.Equal("log", Game.Player.inventory[0].name);
        // Re-equips the log. After escape resets the mode, the Armor click changes nothing.
        Game.Click("Slot0");
        Game.Key("escape");
        Assert.Equal("default", Game.Player.mouseMode);
        Game.Click("Armor");
        Assert.NotNull(Game.Player.armor);
        // In q mode clicking Armor drops the log onto the player's tile instead of into the
        // inventory.
        Game.Key("q");
        Game.Click("Armor");
        Assert.Null(Game.Player.armor);
        Assert.Equal(new[] { 0, 0 }, new[] { Game.Player.selfCreature.armorValue, Game.Player.numItemsInInventory });
        Assert.Equal(new[] { "log" }, ItemsAt(Game.At));

        // Dropping from a slot works the same way and puts the stone beside the log.
        Game.Give("Stone");
        Game.Key("q");
        Game.Click("Slot0");
        Assert.Equal(0, Game.Player.numItemsInInventory);
        Assert.Equal(new[] { "log", "stone" }, ItemsAt(Game.At));
    }

    [Fact]
    public void EquippingOverAWeaponOrArmorSwapsItBackIntoTheSlot()
    {
        Game.Load(1);
        Game.Clearing();
        foreach (string item in new[] { "Stick", "Stone", "Bone", "Log" }) Game.Give(item);
        Game.Key("z");
        // Stick and then Stone go to the weapon, Bone and then Log to the armor. Each second equip
        // sends the first item back into the newcomer's slot, so stick sits in slot 1 and bone in
        // slot 3, leaving two items.
        foreach (string slot in new[] { "Slot0", "Slot1", "Slot2", "Slot3" }) Game.Click(slot);
        Assert.Equal(new[] { "stone", "log" }, new[] { Game.Player.weapon.name, Game.Player.armor.name });
        Assert.Equal(new[] { "stick", "bone" }, new[] { Game.Player.inventory[1].name, Game.Player.inventory[3].name });
        Assert.Equal(new[] { 5, 2 }, new[] { Game.Player.selfCreature.armorValue, Game.Player.numItemsInInventory });
    }

    [Fact]
    public void EachItemHasItsOwnEatAndUse()
    {
        Game.Load(1);
        Creature self = Game.Player.selfCreature;
        // Each case gives an item built without a game object, whether to Eat or Use it, the
        // expected hunger and health change, and the expected line. A null line means no new
        // announcement.
        var cases = new (Item item, bool eat, int hunger, int health, string said)[]
        {
            (new Apple(null), true, 5, 0, "The apple restored 5 hunger."),
            (new Apple(null), false, 5, 0, "The apple restored 5 hunger."),
            (new CookedApple(null), true, 15, 15, "The cooked apple restored 15 hunger and 15 health."),
            (new Meat(null), true, 25, -5, "The meat upset your stomach, it would taste better cooked."),
            (new CookedMeat(null), false, 50, 25, "The cooked meat restored 50 hunger and 25 health."),
            (new Stick(null), true, 1, 0, "The stick restored 1 hunger. Crunchy."),
            (new Stick(null), false, 0, 0, "It didn't do anything."),
            (new PlantFiber(null), true, 1, 0, "Its barky."),
            (new Stone(null), true, 0, -5, null),
            (new Log(null), true, 0, 0, "You bite the log. Tastes like log."),
            (new Campfire(null), false, 0, 0, "Drop the campfire to use it."),
            (new Rope(null), true, 0, 0, "You aren't that desperate."),
            (new SharpenedStick(null), true, 0, 0, "That would hurt."),
            (new Celt(null), false, 0, 0, "TODO: make it cut trees"),
        };
        foreach (var c in cases)
        {
            int hunger = self.hunger, health = self.health;
            string said = Game.Said;
            // Each item's colour must stay within Unity's 0 to 1 channel range.
            Assert.True(c.item.color.r <= 1 && c.item.color.g <= 1 && c.item.color.b <= 1 && c.item.color.a <= 1, c.item.name);
            if (c.eat) c.item.Eat(); else c.item.Use();
            Game.Frames(1);
            // The test compares deltas, so all the cases can run on the same creature. For
            // example, raw meat must give hunger +25 and health -5.
            Assert.Equal(new[] { c.hunger, c.health }, new[] { self.hunger - hunger, self.health - health });
            // When the expected line is null, the last line must be unchanged from before the
            // call.
            Assert.Equal(c.said ?? said, Game.Said);
        }
    }
}
