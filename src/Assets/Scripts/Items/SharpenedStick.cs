/*
 * Defines the sharpened stick, an equipable weapon Item with attack power 30; Use and Eat only
 * post announcements, and neither is flagged to destroy it.
 */
using UnityEngine;

// Class to house the data of all Items themselves.
public class SharpenedStick : Item
{
    public SharpenedStick(GameObject g) : base(g)
    {
        name = "sharpened stick";
        description = "It'll poke your eye out.";
        prefabName = "SharpenedStick";
        destroyOnUse = false;
        destroyOnEat = false;
        equipable = true;
        equipmentType = "weapon";
        // 30 is ten more than the stick or celt and ten less than the club.
        attackPower = 30;
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("TBD : equip item.");
    }

    public override void Eat()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("That would hurt.");
    }
}
