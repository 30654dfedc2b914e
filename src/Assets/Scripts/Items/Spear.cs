/*
 * Defines the spear, the strongest weapon Item shown at attack power 50; it stays unflagged for
 * removal on Use or Eat, and both actions only announce.
 */
using UnityEngine;

// Class to house the data of all Items themselves.
public class Spear : Item
{
    public Spear(GameObject g) : base(g)
    {
        name = "spear";
        description = "Stick em with the pointy end.";
        prefabName = "Spear";
        destroyOnUse = false;
        destroyOnEat = false;
        equipable = true;
        equipmentType = "weapon";
        // For comparison: club 40, sharpened stick 30, celt and stick 20, sharpened stone 10,
        // stone 5.
        attackPower = 50;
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
