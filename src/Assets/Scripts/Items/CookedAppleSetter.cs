using UnityEngine;

public class CookedAppleSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, ahead of the base Update's generic Item fallback.
        gameObject.GetComponent<ItemSetter>().selfItem = new CookedApple(gameObject);
    }
}
