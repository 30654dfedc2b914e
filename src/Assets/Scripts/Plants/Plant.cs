using UnityEngine;
using System.Collections.Generic;

// Class to house the data of all plants.
public class Plant
{

    // variables about the object itself to make it easier to interact with
    public GameObject selfObject;
    public GameObject board;
    public GameObject controller;
    public GameObject player;

    // variables that actually belong to the plant
    public string name;
    public string prefabName;
    public string description;
    /// <summary>
    /// Defaults to true in the constructor. Subclasses such as Pinetree set it false.
    /// </summary>
    public bool passable;
    public List<Item> items;

    // constructor
    public Plant(GameObject g)
    {
        // instantiating the core board, controller, and player objects
        player = GameObject.Find("Player");
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");

        // instantiate data about the object itself
        selfObject = g;

        // instantiate basic data about the plant
        name = "plant";
        description = "It's an plant";
        prefabName = "Plant";
        passable = true;
        // items stays null unless a subclass creates a list, as BerryBush does. Check for null
        // before reading it.
        items = null;
    }

    public Tile GetTile(int x, int y)
    {// returns the tile at a location on the map
        return board.GetComponent<BoardController>().GetTile(x, y);
    }

    // base callback for every time the player takes a turn
    // defined seperately for every unique plant to do cool stuff
    public virtual void TakeTurn()
    {
    }
}
