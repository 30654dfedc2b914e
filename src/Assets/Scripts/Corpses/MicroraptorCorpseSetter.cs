using UnityEngine;

public class MicroraptorCorpseSetter : CorpseSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake so the base Update never swaps in a plain Corpse.
        gameObject.GetComponent<CorpseSetter>().selfCorpse = new MicroraptorCorpse(gameObject);
    }
}
