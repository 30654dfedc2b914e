/*
 * Defines the campfire, an Item flagged as a cooking source; its Use and Eat only post
 * announcements, and Use tells the player to drop it first.
 */
using UnityEngine;

public class Campfire : Item
{
    public Campfire(GameObject g) : base(g)
    {
        // basic data about the item
        name = "campfire";
        description = "Crackling and hot.";
        prefabName = "Campfire";
        destroyOnUse = true;
        destroyOnEat = false;
        character = ",";
        color = new Color32(173, 17, 17, 255);
        // Among the items shown, only this one sets cookingSource; every other item keeps the base
        // default of false.
        cookingSource = true;
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("Drop the campfire to use it.");
    }

    public override void Eat()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("Why are you still trying this?");
    }
}
