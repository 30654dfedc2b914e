using UnityEngine;

public class LogSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, before the base Update's generic fallback can run.
        gameObject.GetComponent<ItemSetter>().selfItem = new Log(gameObject);
    }
}
