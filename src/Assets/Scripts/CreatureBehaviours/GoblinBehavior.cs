/*
 * Attaches a Goblin as the object's Creature during Awake, skipping the fallback in Update.
 */
using UnityEngine;

public class GoblinBehavior : CreatureBehavior
{
    private void Awake()
    {
        gameObject.GetComponent<CreatureBehavior>().selfCreature = new Goblin((int)gameObject.transform.position.x, (int)gameObject.transform.position.y, gameObject);
    }
}
