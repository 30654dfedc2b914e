/*
 * Defines the log, an equipable armor Item with armor value 5, the highest of the items shown; its
 * Use and Eat only post announcements.
 */
using UnityEngine;

// Class to house the data of all Items themselves.
public class Log : Item
{
    public Log(GameObject g) : base(g)
    {
        name = "log";
        description = "The trunk of a fallen tree.";
        prefabName = "Log";
        destroyOnUse = false;
        destroyOnEat = false;
        // As armor it sets armorValue, and attackPower stays at the base value of 0.
        equipable = true;
        equipmentType = "armor";
        armorValue = 5;
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("It's just a log.");
    }

    public override void Eat()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("You bite the log. Tastes like log.");
    }
}
