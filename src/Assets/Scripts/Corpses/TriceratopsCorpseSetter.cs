using UnityEngine;

public class TriceratopsCorpseSetter : CorpseSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Set in Awake so the base Update fallback does not replace it.
        gameObject.GetComponent<CorpseSetter>().selfCorpse = new TriceratopsCorpse(gameObject);
    }
}
