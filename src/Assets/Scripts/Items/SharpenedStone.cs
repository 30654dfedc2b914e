/*
 * Defines the sharpened stone, an equipable weapon Item with attack power 10; Use and Eat only
 * post short announcements.
 */
using UnityEngine;

// Class to house the data of all Items themselves.
public class SharpenedStone : Item
{
    public SharpenedStone(GameObject g) : base(g)
    {
        name = "sharpened stone";
        description = "slicy.";
        prefabName = "SharpenedStone";
        destroyOnUse = false;
        destroyOnEat = false;
        equipable = true;
        equipmentType = "weapon";
        // 10 is twice the plain stone's 5 and the lowest of the weapons built from tools.
        attackPower = 10;
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("Rock.");
    }

    public override void Eat()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("Its a rock.");
    }
}
