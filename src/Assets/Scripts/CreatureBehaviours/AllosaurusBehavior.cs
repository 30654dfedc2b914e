/*
 * Attaches an Allosaurus as the object's Creature during Awake, so the fallback in
 * CreatureBehavior's Update is skipped.
 */
using UnityEngine;

public class AllosaurusBehavior : CreatureBehavior
{
    private void Awake()
    {
        gameObject.GetComponent<CreatureBehavior>().selfCreature = new Allosaurus((int)gameObject.transform.position.x, (int)gameObject.transform.position.y, gameObject);
    }
}
