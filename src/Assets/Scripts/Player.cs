/*
 * Defines the player's Creature, which copies starting health, hunger and attack power from the
 * PlayerController on the base class's player object; its TakeTurn only logs.
 */
using UnityEngine;

public class Player : Creature
{
    // constructor
    public Player(int x, int y, GameObject g) : base(x, y, g)
    {
        // The player object must already carry a PlayerController with these values set when this
        // constructor runs.
        health = player.GetComponent<PlayerController>().startingHealth;
        hunger = player.GetComponent<PlayerController>().startingHunger;
        attackPower = player.GetComponent<PlayerController>().baseAttackPower;
        name = "player";
        state = null;
        target = null;
    }

    // callback for when the player takes an action
    public override void TakeTurn()
    {
        Debug.Log("Do nothing.");
    }
}
