using UnityEngine;

public class PlantSetter : MonoBehaviour
{
    // variables about the prefab itself to make it easier to interact with
    public GameObject board;
    public GameObject controller;

    // variable storing the actual instance of the plant
    public Plant selfPlant;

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
        // This is the fallback for objects without a specific setter: the first Update creates a
        // plain Plant, passable and with no items.
        if (selfPlant == null)
        {
            selfPlant = new Plant(gameObject);
        }
    }
}
