using UnityEngine;

// Class to house the data of all plants.
public class Pinetree : Plant
{
    // constructor
    public Pinetree(GameObject g) : base(g)
    {
        name = "pinetree";
        description = "A coniferous resinous evergreen.";
        prefabName = "Pinetree";
        // Unlike the base default, this plant is not passable.
        passable = false;
    }

    // pine trees do nothing on their turn
    public override void TakeTurn()
    {
    }

}
