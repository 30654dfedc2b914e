using UnityEngine;

public class GrassSetter : PlantSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, so the base Update's plain Plant fallback is skipped.
        gameObject.GetComponent<PlantSetter>().selfPlant = new Grass(gameObject);
    }

}
