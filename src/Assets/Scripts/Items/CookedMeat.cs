/*
 * Defines cooked meat, an edible Item whose Use eats it; eating adds 50 hunger and 25 health to
 * the player's creature, while raw Meat costs 5 health instead.
 */
using UnityEngine;

public class CookedMeat : Item
{
    public CookedMeat(GameObject g) : base(g)
    {
        // basic data about the item
        name = "cooked meat";
        description = "Mouthwatering cooked meat.";
        prefabName = "CookedMeat";
        destroyOnUse = true;
        destroyOnEat = true;
        character = ",";
        color = new Color32(173, 17, 17, 255);
    }

    // special interactions
    public override void Use()
    {
        // Use and Eat share one effect because Use forwards to Eat.
        Eat();
    }

    public override void Eat()
    {
        player.GetComponent<PlayerController>().selfCreature.hunger += 50;
        player.GetComponent<PlayerController>().selfCreature.health += 25;
        // The message hard-codes 50 and 25, so it must be changed together with the values above.
        announcementText.GetComponent<Announcements>().AddAnnouncement("The cooked meat restored 50 hunger and 25 health.");
    }
}
