using UnityEngine;

// Class to encapsulate all the data and methods for a basic item
public class Item
{
    // variables about the object itself to make it easier to interact with
    public GameObject selfObject;
    public GameObject board;
    public GameObject controller;
    public GameObject player;
    public GameObject announcementText;

    // variables that actually belong to the item
    public string name;       
    public string prefabName;
    public string description;
    public string character;
    public Color color;
    public bool destroyOnUse;
    public bool destroyOnEat;
    public bool cookingSource;
    public bool equipable;
    public string equipmentType;
    public int attackPower;
    public int armorValue;

// constructor, does most of the work
    public Item (GameObject g)
    {
        // instantiating the core board, controller, and player objects
        player = GameObject.Find("Player");
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");
        // All four lookups go by scene object name. If an object is missing, the field is null and
        // later GetComponent calls on it throw.
        announcementText = GameObject.Find("AnnouncementText");

        // instantiate data about the object itself
        selfObject = g;

        // instantiate basic data about the item
        name = "item";
        description = "It's an item";
        prefabName = "Item";
        character = "i";
        color = Color.black;
        destroyOnUse = false;
        destroyOnEat = false;
        cookingSource = false;

        equipable = false;
        attackPower = 0;
        armorValue = 0;
    }

    // special interactions
    public virtual void Use()
    {
        Debug.Log("This item is useless.");
    }

    public virtual void Eat()
    {
        Debug.Log("You attempt to eat the item. Tastes terrible.");
    }

    public Tile GetTile(int x, int y)
    {// returns the tile at a location on the map
        return board.GetComponent<BoardController>().GetTile(x, y);
    }
}
