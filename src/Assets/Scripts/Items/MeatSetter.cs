using UnityEngine;

public class MeatSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so the base Update never creates a generic Item.
        gameObject.GetComponent<ItemSetter>().selfItem = new Meat(gameObject);
    }

}
