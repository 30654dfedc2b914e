using UnityEngine;

public class StickSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so the base Update never substitutes a generic Item.
        gameObject.GetComponent<ItemSetter>().selfItem = new Stick(gameObject);
    }

}
