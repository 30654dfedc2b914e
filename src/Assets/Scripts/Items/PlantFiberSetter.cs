using UnityEngine;

public class PlantFiberSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, before the base Update's generic Item fallback.
        gameObject.GetComponent<ItemSetter>().selfItem = new PlantFiber(gameObject);
    }

}
