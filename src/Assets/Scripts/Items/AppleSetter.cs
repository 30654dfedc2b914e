using UnityEngine;

public class AppleSetter : ItemSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Awake runs before the base Update, so no generic Item replaces it.
        gameObject.GetComponent<ItemSetter>().selfItem = new Apple(gameObject);
    }

}
