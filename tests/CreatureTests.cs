/*
 * Tests creature behaviour on a cleared spot of the game scene. It covers the player's attack with
 * a weapon, a creature's attack on a player wearing armour, a goblin's sideways steps, a
 * microraptor's flight over water, the plain goblin corpse, the triceratops' calm, alert and
 * charging cycle, and the allosaurus' hunt. Creatures are spawned from their prefabs and driven
 * either by frames or by calling TakeTurn and Move directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CreatureTests
{
    /// <summary>
    /// Reads the Creature model held by a unit's CreatureBehavior.
    /// </summary>
    static Creature Unit(GameObject g)
    {
        return g.GetComponent<CreatureBehavior>().selfCreature;
    }

    [Fact]
    public void MovingIntoACreatureHitsItWithTheWeaponAndItTurnsIntoItsCorpse()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        Game.Give("Stick");
        Game.Key("z");
        Game.Click("Slot0");
        GameObject raptor = Game.Spawn("Units/Microraptor", at.x + 1, at.y);
        Game.Key("d");
        Assert.Equal("You hit the microraptor down to -5 health!", Game.Said);
        // The attack leaves the player where it was, and the raptor's object is destroyed, so it
        // compares equal to null.
        Assert.Equal(at, Game.At);
        Assert.True(raptor == null);
        GameObject corpse = GameObject.FindGameObjectsWithTag("Corpse").Single();
        Assert.Equal("microraptorCorpse", corpse.GetComponent<CorpseSetter>().selfCorpse.name);
        // The corpse appears on the dead raptor's cell, with a model name built from the
        // creature's name.
        Assert.Equal(new Vector3(at.x + 1, at.y, 0), corpse.transform.position);
    }

    [Fact]
    public void ACreatureMovingIntoThePlayerHitsItLessItsArmor()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        Game.Give("Bone");
        Game.Key("z");
        Game.Click("Slot0");
        GameObject trike = Game.Spawn("Units/Triceratops", at.x - 1, at.y);
        Game.Frames(1);
        Unit(trike).Move(1, 0);
        // The expected 97 is the starting 100 less a hit of 50, reduced by 3 for the armor.
        Assert.Equal(100 - (50 - 3), Game.Player.selfCreature.health);
        // The attacker stays on its own cell.
        Assert.Equal(new Vector3(at.x - 1, at.y, 0), trike.transform.position);
    }

    [Fact]
    public void GoblinsWalkSidewaysMicroraptorsFlyOverWaterAndGoblinsLeaveThePlainCorpse()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        GameObject goblin = Game.Spawn("Units/Goblin", at.x, at.y + 2);
        HashSet<float> steps = new HashSet<float>();
        for (int i = 0; i < 8; i++)
        {
            // The goblin is put back before each turn, so eight turns from the same cell sample
            // its step. Only x changes, by 1 or -1, and both directions turn up.
            goblin.transform.position = new Vector3(at.x, at.y + 2, 0);
            Unit(goblin).TakeTurn();
            steps.Add(goblin.transform.position.x - at.x);
            Assert.Equal(at.y + 2, goblin.transform.position.y);
        }
        Assert.Equal(new HashSet<float> { 1, -1 }, steps);

        GameObject raptor = Game.Spawn("Units/Microraptor", at.x, at.y - 2);
        // The cell the raptor flies to is made water, and the flying move still ends there.
        Game.Map.GetTile(at.x + 1, at.y - 2).setTerrainType("water");
        ((Microraptor)Unit(raptor)).MoveFlying(1, 0);
        Assert.Equal(at.x + 1, raptor.transform.position.x);

        Unit(goblin).Die();
        // The corpse is looked up only after two frames have run.
        Game.Frames(2);
        GameObject corpse = GameObject.FindGameObjectsWithTag("Corpse").Single();
        Assert.Equal("GoblinCorpse(Clone)", corpse.name);
        // The clone's name comes from the GoblinCorpse prefab, while its model is named just
        // corpse.
        Assert.Equal("corpse", corpse.GetComponent<CorpseSetter>().selfCorpse.name);
    }

    [Fact]
    public void ATriceratopsGoesFromCalmToAlertToChargingAtItsEnemyAndCalmsAfterTheCharge()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        Triceratops trike = (Triceratops)Unit(Game.Spawn("Units/Triceratops", at.x + 3, at.y));
        Game.Frames(1);
        // The 100-turn caps end these loops if a state never changes.
        for (int i = 0; i < 100 && trike.state == "calm"; i++) trike.TakeTurn();
        Assert.Equal("alert", trike.state);
        for (int i = 0; i < 100 && trike.state == "alert"; i++) trike.TakeTurn();
        Assert.Equal("charging", trike.state);
        Assert.Same(Game.Player.selfCreature, trike.target);
        // The charge aims at the player's cell, and its path ends on the player's tile.
        Assert.Equal(at, trike.chargePos);
        Assert.Equal(Game.Here, trike.line.Last());
        // Charging lasts exactly chargeLength turns, and then the triceratops turns calm.
        for (int i = 0; i < trike.chargeLength; i++)
        {
            Assert.Equal("charging", trike.state);
            trike.TakeTurn();
        }
        Assert.Equal("calm", trike.state);
    }

    [Fact]
    public void AnAllosaurusHuntsAnEnemyInRangeAndCalmsWhenItIsGone()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        Allosaurus allosaurus = (Allosaurus)Unit(Game.Spawn("Units/Allosaurus", at.x + 3, at.y + 3));
        GameObject goblin = Game.Spawn("Units/Goblin", at.x + 3, at.y + 2);
        Game.Frames(1);
        // The player is taken off its tile's unit layer and moved 40 cells away, so the goblin is
        // the only enemy in reach.
        Game.Here.clearUnitLayer();
        Game.Player.transform.position = new Vector3(at.x - 40, at.y, 0);
        for (int i = 0; i < 100 && allosaurus.state == "calm"; i++) allosaurus.TakeTurn();
        Assert.Equal("hunting", allosaurus.state);
        Assert.Same(Unit(goblin), allosaurus.target);
        Object.Destroy(goblin);
        Game.Frames(1);
        // Once the goblin is destroyed and a frame has run, a single turn ends the hunt and clears
        // the target.
        allosaurus.TakeTurn();
        Assert.Equal("calm", allosaurus.state);
        Assert.Null(allosaurus.target);
    }
}
