using UnityEngine;

public class CeltSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, before the base Update could create a generic Item.
        gameObject.GetComponent<ItemSetter>().selfItem = new Celt(gameObject);
    }
}
