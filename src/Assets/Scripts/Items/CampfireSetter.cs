using UnityEngine;

public class CampfireSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so the base Update fallback is skipped.
        gameObject.GetComponent<ItemSetter>().selfItem = new Campfire(gameObject);
    }

}
