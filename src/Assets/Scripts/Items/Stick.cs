/*
 * Defines the stick, which is both an equipable weapon with attack power 20 and barely edible;
 * eating adds 1 hunger, and Use only posts an announcement.
 */
using UnityEngine;

public class Stick : Item
{
    public Stick(GameObject g) : base(g)
    {
        // basic data about the item
        name = "stick";
        description = "Whats brown and sticky?";
        prefabName = "Stick";
        destroyOnUse = false;
        // destroyOnEat is true but destroyOnUse is false, so only eating flags the stick for
        // removal.
        destroyOnEat = true;
        equipable = true;
        equipmentType = "weapon";
        attackPower = 20;
    }

    // special interactions
    public override void Use()
    {
        announcementText.GetComponent<Announcements>().AddAnnouncement("It didn't do anything.");
    }

    public override void Eat()
    {
        player.GetComponent<PlayerController>().selfCreature.hunger += 1;
        // The message repeats the 1 hunger from the line above.
        announcementText.GetComponent<Announcements>().AddAnnouncement("The stick restored 1 hunger. Crunchy.");
    }
}
