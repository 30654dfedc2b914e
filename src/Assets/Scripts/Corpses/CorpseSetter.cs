using UnityEngine;

public class CorpseSetter : MonoBehaviour
{
    public GameObject board;
    public GameObject controller;

    public Corpse selfCorpse;

    // Start is called before the first frame update
    void Start()
    {
        // instantiate the core board and controller objects
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");
    }

    // Run once when object is created
    private void Awake()
    {
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");
    }


    // Every frame
    void Update()
    {
        // This is the fallback for objects without a specific setter: the first Update wraps the
        // object in a plain Corpse.
        if (selfCorpse == null)
        {
            selfCorpse = new Corpse(gameObject);
        }
    }
}
