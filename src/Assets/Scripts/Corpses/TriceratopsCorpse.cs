/*
 * Defines the triceratops corpse, a Corpse that lasts 75 calls to Decay and drops more meat than
 * any other corpse shown when butchered.
 */
using System.Collections.Generic;
using UnityEngine;

// Class to house the data of all corpses themselves.
public class TriceratopsCorpse : Corpse
{
    public TriceratopsCorpse(GameObject g) : base(g)
    {
        name = "triceratopsCorpse";
        description = "There is a dead triceratops here.";
        prefabName = "TriceratopsCorpse";

        maxDecay = 75;
        // Replacing the base list rather than appending to it keeps the decay drop at a single
        // Bone.
        decayItems = new List<string>();
        decayItems.Add("Bone");

        // Butchering spawns six prefabs in order: two Bone, then four Meat, which is one Meat more
        // than the allosaurus.
        butcherItems = new List<string>();
        butcherItems.Add("Bone");
        butcherItems.Add("Bone");
        butcherItems.Add("Meat");
        butcherItems.Add("Meat");
        butcherItems.Add("Meat");
        butcherItems.Add("Meat");

    }

}
