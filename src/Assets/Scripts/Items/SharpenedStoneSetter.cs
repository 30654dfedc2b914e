using UnityEngine;

public class SharpenedStoneSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so the base Update does not replace it.
        gameObject.GetComponent<ItemSetter>().selfItem = new SharpenedStone(gameObject);
    }
}
