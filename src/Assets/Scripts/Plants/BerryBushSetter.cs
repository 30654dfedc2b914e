using UnityEngine;

public class BerryBushSetter : PlantSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so the base Update never creates a plain Plant.
        gameObject.GetComponent<PlantSetter>().selfPlant = new BerryBush(gameObject);
    }

}
