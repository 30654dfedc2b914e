/*
 * Defines the apple, an edible Item whose Use simply eats it; eating adds 5 to the player
 * creature's hunger and posts an announcement.
 */
using UnityEngine;

public class Apple : Item
{
    public Apple(GameObject g) : base(g)
    {
        // basic data about the item
        name = "apple";
        description = "Juicy red delicious.";
        prefabName = "Apple";
        destroyOnUse = true;
        destroyOnEat = true;
        character = ",";
        color = new Color32(173, 17, 17, 255);
    }

    // special interactions
    public override void Use()
    {
        // Use forwards to Eat, so both actions give the same effect.
        Eat();
    }

    public override void Eat()
    {
        player.GetComponent<PlayerController>().selfCreature.hunger += 5;
        // The message repeats the 5 from the line above, so change the two together.
        announcementText.GetComponent<Announcements>().AddAnnouncement("The apple restored 5 hunger.");
    }
}
