using UnityEngine;

// Class to house the data of all plants.
public class Grass : Plant
{
    // constructor
    public Grass(GameObject g) : base(g)
    {
        // Passable like the base plant, with no items and no turn behaviour.
        name = "grass";
        description = "The grass here is tall and dry.";
        prefabName = "Grass";
    }

}
