/*
 * Defines the stone, a weapon Item with attack power 5 whose Use and Eat report through Debug.Log
 * rather than the announcement text; eating subtracts 5 health.
 */
using UnityEngine;

public class Stone : Item
{
    public Stone(GameObject g) : base(g)
    {
        // basic data about the item
        name = "stone";
        description = "It's a big rock";
        prefabName = "Stone";
        // destroyOnEat is left at the base default of false, so biting the stone does not flag it
        // for removal.
        destroyOnUse = false;
        character = "*";
        color = new Color32(118, 118, 118, 255);
        equipable = true;
        equipmentType = "weapon";
        attackPower = 5;
    }

    // special interactions
    public override void Use()
    {
        Debug.Log("You aren't sure what to do with this.");
    }

    public override void Eat()
    {
        player.GetComponent<PlayerController>().selfCreature.health -= 5;
        Debug.Log("You bite the rock. Ouch!");
    }
}
