/*
 * Attaches a Triceratops as the object's Creature during Awake, skipping the fallback in Update.
 */
using UnityEngine;

public class TriceratopsBehavior : CreatureBehavior
{
    private void Awake()
    {
        gameObject.GetComponent<CreatureBehavior>().selfCreature = new Triceratops((int)gameObject.transform.position.x, (int)gameObject.transform.position.y, gameObject);
    }
}
