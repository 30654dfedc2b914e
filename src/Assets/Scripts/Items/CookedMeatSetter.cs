using UnityEngine;

public class CookedMeatSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so the base Update does not create a generic Item.
        gameObject.GetComponent<ItemSetter>().selfItem = new CookedMeat(gameObject);
    }
}
