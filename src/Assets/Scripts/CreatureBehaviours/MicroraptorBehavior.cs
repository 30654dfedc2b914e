/*
 * Attaches a Microraptor as the object's Creature during Awake, skipping the fallback in Update.
 */
using UnityEngine;

public class MicroraptorBehavior : CreatureBehavior
{
    private void Awake()
    {
        gameObject.GetComponent<CreatureBehavior>().selfCreature = new Microraptor((int)gameObject.transform.position.x, (int)gameObject.transform.position.y, gameObject);
    }
}
