/*
 * Defines the berry bush, a Plant that may add an Apple to its items list on each turn and then
 * changes its sprite to show how many berries it holds.
 */
using UnityEngine;

// Class to house the data of all plants.
public class BerryBush : Plant
{
    public int numBerries;
    // constructor
    public BerryBush(GameObject g) : base(g)
    {
        name = "berry bush";
        description = "A tall leafy bush.";
        prefabName = "BerryBush";
        items = new System.Collections.Generic.List<Item>();
    }

    // override to add a unique callback for berry bushes
    public override void TakeTurn()
    {
        // Each turn has a 0.4% chance of growing a berry, and only while fewer than three are
        // held, so the count stays between 0 and 3.
        if (Random.value < 0.004 && items.Count < 3)
        {
            // The apple is built with no GameObject and exists only as an entry in this list.
            Item newApple = new Apple(null);
            items.Add(newApple);
        }

        Sprite newSprite;
        // The count picks the sprite directly; for example, two apples load Bush2Berry, and any
        // count outside 0 to 3 falls back to the empty Bush sprite.
        if (items.Count == 0)
        {
            newSprite = Resources.Load<Sprite>("Sprites/Bushes/Bush");
        } else if(items.Count == 1)
        {
            newSprite = Resources.Load<Sprite>("Sprites/Bushes/Bush1Berry");
        }else if (items.Count == 2)
        {
            newSprite = Resources.Load<Sprite>("Sprites/Bushes/Bush2Berry");
        } else if(items.Count == 3)
        {
            newSprite = Resources.Load<Sprite>("Sprites/Bushes/Bush3Berry");
        }
        else
        {
            Debug.Log("ERROR: Incorrect number of berries");
            newSprite = Resources.Load<Sprite>("Sprites/Bushes/Bush");
        }
        selfObject.GetComponent<SpriteRenderer>().sprite = newSprite;
    }
}
