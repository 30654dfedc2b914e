using UnityEngine;

public class SpearSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, before the base Update's generic Item fallback.
        gameObject.GetComponent<ItemSetter>().selfItem = new Spear(gameObject);
    }
}
