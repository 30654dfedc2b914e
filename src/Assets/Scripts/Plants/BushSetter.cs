using UnityEngine;

public class BushSetter : PlantSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, ahead of the base Update's plain Plant fallback.
        gameObject.GetComponent<PlantSetter>().selfPlant = new Bush(gameObject);
    }

}
