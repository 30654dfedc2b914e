using UnityEngine;

public class AllosaurusCorpseSetter : CorpseSetter
{
    // Run once when object is created
    private void Awake()
    {
        // Awake runs before the base Update, so that Update's plain Corpse fallback is not used.
        gameObject.GetComponent<CorpseSetter>().selfCorpse = new AllosaurusCorpse(gameObject);
    }
}
