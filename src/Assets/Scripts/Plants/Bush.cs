using UnityEngine;

// Class to house the data of all plants.
public class Bush : Plant
{
    // constructor
    public Bush(GameObject g) : base(g)
    {
        // Keeps the base TakeTurn, which does nothing, and holds no item list.
        name = "bush";
        description = "A tall leafy bush.";
        prefabName = "Bush";
    }

}
