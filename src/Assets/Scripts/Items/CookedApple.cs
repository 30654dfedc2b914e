/*
 * Defines the cooked apple, an edible Item whose Use eats it; eating adds 15 to both the hunger
 * and the health of the player's creature, which is three times the raw apple's hunger gain.
 */
using UnityEngine;

public class CookedApple : Item
{
    public CookedApple(GameObject g) : base(g)
    {
        // basic data about the item
        name = "cooked apple";
        description = "Melts in your mouth.";
        prefabName = "CookedApple";
        destroyOnUse = true;
        destroyOnEat = true;
        character = ",";
        color = new Color32(173, 17, 17, 255);
    }

    // special interactions
    public override void Use()
    {
        // Use forwards to Eat, so both actions apply the same restoration.
        Eat();
    }

    public override void Eat()
    {
        player.GetComponent<PlayerController>().selfCreature.hunger += 15;
        player.GetComponent<PlayerController>().selfCreature.health += 15;
        // The message hard-codes both 15s, so keep it in step with the two lines above.
        announcementText.GetComponent<Announcements>().AddAnnouncement("The cooked apple restored 15 hunger and 15 health.");
    }
}
