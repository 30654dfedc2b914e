using UnityEngine;

// Class to house the data of all Items themselves.
public class Bone : Item
{
    public Bone(GameObject g) : base(g)
    {
        name = "bone";
        description = "Milky bones.";
        prefabName = "Bone";
        destroyOnUse = false;
        destroyOnEat = false;
        // character and color keep the base defaults. As armor, it is worth 3.
        equipable = true;
        equipmentType = "armor";
        armorValue = 3;
    }

    // special interactions
    public override void Use()
    {
        Debug.Log("What are bones for?");
    }

    public override void Eat()
    {
        Debug.Log("I don't think this is for eating.");
    }
}
