/*
 * Checks movement and the world turn through keys and clicks in the game scene. The first test
 * walks from a clearing with letter and numpad keys. It then shows a water tile, a tree and the
 * map edge blocking moves, and p moving the player away from a tile and freeing it. The second
 * test sets the clock to evening and shows one move advancing time, light, vision and fog. It then
 * runs hunger and health out until death.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void KeysAndRightClickMoveAndWaterTreesAndTheEdgeBlock()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        int hunger = Game.Player.selfCreature.hunger;
        Game.Key("d");
        Game.Key("w");
        // The diagonals [1] and [9] cancel, so after d and w the player stands one right and one
        // up.
        Game.Key("[1]");
        Game.Key("[9]");
        Assert.Equal(new Vector2Int(at.x + 1, at.y + 1), Game.At);
        Game.Key("space");
        // Six moves or waits have been made so far, so hunger falls by six, one per turn.
        Game.Key("[5]");
        Assert.Equal(hunger - 6, Game.Player.selfCreature.hunger);

        Game.Map.GetTile(at.x + 2, at.y + 1).setTerrainType("water");
        Game.Key("d");
        Game.Spawn("Plants/Pinetree", at.x + 1, at.y + 2);
        Game.Key("w");
        Assert.Equal(new Vector2Int(at.x + 1, at.y + 1), Game.At);
        Game.Mouse(1, at.x - 5, at.y + 1);
        Assert.Equal(new Vector2Int(at.x, at.y + 1), Game.At);
        hunger = Game.Player.selfCreature.hunger;
        // A click off the map leaves x unchanged but still costs a turn of hunger.
        Game.Mouse(1, -5, at.y + 1);
        Assert.Equal(new[] { at.x, hunger - 1 }, new[] { Game.At.x, Game.Player.selfCreature.hunger });

        // Makes the edge cell walkable and puts the player there, so only the map edge can stop
        // the a move.
        Game.Map.GetTile(0, at.y).setTerrainType("grass");
        Game.Here.clearUnitLayer();
        Game.Player.transform.position = new Vector3(0, at.y, 0);
        Game.Key("a");
        Assert.Equal(new Vector2Int(0, at.y), Game.At);
        // p moves the player elsewhere and clears the unit from the old tile.
        Game.Key("p");
        Assert.NotEqual(new Vector2Int(0, at.y), Game.At);
        Assert.False(Game.Map.GetTile(0, at.y).hasUnit());
    }

    [Fact]
    public void AWorldTurnAdvancesTimeLightVisionFogHungerAndDeath()
    {
        Game.Load(1);
        TurnController turns = GameObject.Find("Controller").GetComponent<TurnController>();
        Vector2Int at = Game.Clearing();
        float vision = Game.Player.VisionRadius;
        int time = turns.TimeOfDay = (int)turns.EveningTime;
        GameObject far = Game.Spawn("Units/Goblin", at.x, at.y + 30);
        Game.Key("d");
        Assert.Equal(time + 1, turns.TimeOfDay);
        Assert.Equal(turns.c, GameObject.Find("LightCanvas").GetComponent<UnityEngine.UI.Image>().color);
        Assert.True(Game.Player.VisionRadius < vision);
        Assert.NotEqual(turns.NoonColor, turns.c);
        Assert.False(far.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("visible", Game.Map.GetTile(at.x + 1 + (int)Game.Player.VisionRadius, at.y).visibility);
        Assert.Equal("explored", Game.Map.GetTile(at.x - (int)vision, at.y).visibility);
        Assert.Equal("FogExplored", GameObject.Find("FogLayer").GetComponent<FogController>().GetTile(at.x - (int)vision, at.y).name);

        Game.Player.selfCreature.hunger = 1;
        Game.Key("space");
        Assert.Equal(new[] { 0, 99 }, new[] { Game.Player.selfCreature.hunger, Game.Player.selfCreature.health });
        Game.Player.selfCreature.health = 1;
        Game.Key("space");
        Assert.Equal("You have died...", Game.Said);
        Assert.True(Host.QuitRequested);
    }
}
