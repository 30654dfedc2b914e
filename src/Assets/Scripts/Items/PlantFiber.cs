/*
 * Defines plant fiber, an Item that is flagged for removal on Eat but not on Use; Use posts a hint
 * about rope, and eating adds 1 hunger.
 */
using UnityEngine;

public class PlantFiber : Item
{
    public PlantFiber(GameObject g) : base(g)
    {
        // basic data about the item
        name = "plant fiber";
        description = "Thin strips of plant matter.";
        prefabName = "PlantFiber";
        destroyOnUse = false;
        // Only Eat is flagged to destroy it, so the Use hint can be shown any number of times.
        destroyOnEat = true;
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("Can be woven into rope.");
    }

    public override void Eat()
    {
        player.GetComponent<PlayerController>().selfCreature.hunger += 1;
        announcementText.GetComponent<Announcements>().AddAnnouncement("Its barky.");
    }
}
