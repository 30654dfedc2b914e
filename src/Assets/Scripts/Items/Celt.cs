/*
 * Defines the celt, an equipable weapon Item with attack power 20; its Use and Eat only post
 * messages to the announcement object that the base constructor finds.
 */
using UnityEngine;

// Class to house the data of all Items themselves.
public class Celt : Item
{
    public Celt(GameObject g) : base(g)
    {
        name = "celt";
        description = "A small hand axe.";
        prefabName = "Celt";
        destroyOnUse = false;
        destroyOnEat = false;
        // Weapon items set attackPower while armor items set armorValue, and each leaves the other
        // at the base value of 0.
        equipable = true;
        equipmentType = "weapon";
        attackPower = 20;
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("TODO: make it cut trees");
    }

    public override void Eat()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("Not for eating.");
    }
}
