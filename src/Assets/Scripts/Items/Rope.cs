/*
 * Defines rope, an Item that neither Use nor Eat flags for removal; both actions only post
 * announcements.
 */
using UnityEngine;

public class Rope : Item
{
    public Rope(GameObject g) : base(g)
    {
        // basic data about the item
        name = "rope";
        description = "A cord of woven plant fiber.";
        prefabName = "Rope";
        destroyOnUse = false;
        destroyOnEat = false;
        // These are the same glyph and color that the apple, campfire and cooked foods set.
        character = ",";
        color = new Color32(173, 17, 17, 255);
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("Used for tying.");
    }

    public override void Eat()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("You aren't that desperate.");
    }
}
