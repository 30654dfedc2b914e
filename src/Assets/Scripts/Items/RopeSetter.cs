using UnityEngine;

public class RopeSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so the base Update fallback never runs.
        gameObject.GetComponent<ItemSetter>().selfItem = new Rope(gameObject);
    }

}
