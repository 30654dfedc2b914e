using UnityEngine;

public class StoneSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, ahead of the base Update's generic fallback.
        gameObject.GetComponent<ItemSetter>().selfItem = new Stone(gameObject);
    }

}
