using UnityEngine;

public class PinetreeSetter : PlantSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake, before the base Update could create a plain Plant.
        gameObject.GetComponent<PlantSetter>().selfPlant = new Pinetree(gameObject);
    }

}
