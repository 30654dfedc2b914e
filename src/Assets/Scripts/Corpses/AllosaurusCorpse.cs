/*
 * Defines the allosaurus corpse, a Corpse that lasts 75 calls to Decay instead of the base 50 and
 * yields more items when butchered.
 */
using System.Collections.Generic;
using UnityEngine;

// Class to house the data of all corpses themselves.
public class AllosaurusCorpse : Corpse
{
    public AllosaurusCorpse(GameObject g) : base(g)
    {
        name = "allosaurusCorpse";
        description = "There is a dead allosaurus here.";
        prefabName = "AllosaurusCorpse";

        maxDecay = 75;
        // A new list replaces the one the base constructor filled, so decaying still drops exactly
        // one Bone.
        decayItems = new List<string>();
        decayItems.Add("Bone");

        // Butchering spawns five prefabs: two Bone, then three Meat.
        butcherItems = new List<string>();
        butcherItems.Add("Bone");
        butcherItems.Add("Bone");
        butcherItems.Add("Meat");
        butcherItems.Add("Meat");
        butcherItems.Add("Meat");

    }

}
