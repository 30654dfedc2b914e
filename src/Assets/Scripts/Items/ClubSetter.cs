using UnityEngine;

public class ClubSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so no generic Item fallback occurs in Update.
        gameObject.GetComponent<ItemSetter>().selfItem = new Club(gameObject);
    }
}
