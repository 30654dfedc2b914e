/*
 * Defines raw meat, the item named by the "Meat" entries in corpse butcher lists; using or eating
 * it adds 25 hunger but takes 5 health from the player's creature.
 */
using UnityEngine;

public class Meat : Item
{
    public Meat(GameObject g) : base(g)
    {
        // basic data about the item
        name = "meat";
        description = "A slab of raw meat.";
        prefabName = "Meat";
        destroyOnUse = true;
        destroyOnEat = true;
        character = ";";
        color = new Color32(255, 81, 82, 255);
    }

    // special interactions
    public override void Use()
    {
        // Use forwards to Eat, so both actions carry the same health cost.
        Eat();
    }

    public override void Eat()
    {
        player.GetComponent<PlayerController>().selfCreature.hunger += 25;
        // This health loss is what separates raw meat from CookedMeat, which adds 25 health
        // instead.
        player.GetComponent<PlayerController>().selfCreature.health -= 5;
        announcementText.GetComponent<Announcements>().AddAnnouncement("The meat upset your stomach, it would taste better cooked.");
    }
}
