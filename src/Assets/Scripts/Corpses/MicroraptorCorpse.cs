using UnityEngine;

// Class to house the data of all corpses themselves.
public class MicroraptorCorpse : Corpse
{
    /// <summary>
    /// Keeps the base decay time and drop lists, and changes only the naming fields.
    /// </summary>
    public MicroraptorCorpse(GameObject g) : base(g)
    {
        name = "microraptorCorpse";
        description = "There is a dead microraptor here.";
        prefabName = "MicroraptorCorpse";
    }

}
