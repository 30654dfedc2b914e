/*
 * Defines the club, an equipable weapon Item with attack power 40 that neither Use nor Eat flags
 * for removal; both only post announcements.
 */
using UnityEngine;

// Class to house the data of all Items themselves.
public class Club : Item
{
    public Club(GameObject g) : base(g)
    {
        name = "club";
        description = "For whackin it.";
        prefabName = "Club";
        destroyOnUse = false;
        destroyOnEat = false;
        equipable = true;
        equipmentType = "weapon";
        // 40 places it between the sharpened stick at 30 and the spear at 50.
        attackPower = 40;
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("TODO: equip.");
    }

    public override void Eat()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("Not for eating.");
    }
}
