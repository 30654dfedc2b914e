using System.Collections.Generic;
using UnityEngine;

public class Tile {
    public string terrainType;
    public Vector2Int position;

    public bool walkable;
    public bool swimmable;

    public List<Tile> neighbors;
    public GameObject unitLayer = null;
    public GameObject plantLayer = null;
    public List<GameObject> itemLayer = new List<GameObject>();
    public List<GameObject> corpseLayer = new List<GameObject>();
    public GameObject effectLayer = null;


    //Biome attribute
    public int rainfall;
    public int elevation;
    public int temperature;
    public int vegetation;

    public string visibility; //either "explored", "unexplored" or "visible".

    /// <summary>
    /// The default elevation of -20 makes a tile water unless blobs raise it. Neighbors stay empty
    /// until the board links them.
    /// </summary>
    public Tile(int x, int y, string t) {
        position = new Vector2Int(x, y);
        terrainType = t;

        if (terrainType == "water") {
            walkable = false;
        }
        else {
            walkable = true;
        }

        if (terrainType == "water" || terrainType == "shallows") {
            swimmable = true;
        }
        else {
            swimmable = false;
        }

        //Default attribute
        rainfall = 50;
        elevation = -20;
        temperature = 50;
        vegetation = 50;

        neighbors = new List<Tile>();

        visibility = "unexplored";
    }

    // Sets terrain type of the tile.
    public void setTerrainType(string t) {
        terrainType = t;

        if (terrainType == "water") {
            walkable = false;
        }
        else {
            walkable = true;
        }

        if (terrainType == "water" || terrainType == "shallows") {
            swimmable = true;
        }
        else {
            swimmable = false;
        }
    }

    // Checks whether there a unit exists in this tile at this moment.
    public bool hasUnit() {
        if(unitLayer == null) {
            return false;
        }
        else {
            return true;
        }
    }

    //Deletes the unit layer of this tile.
    public void clearUnitLayer() {
        if(unitLayer != null) {
            unitLayer = null;
        }
    }

    //Sets itemLayer to empty array.
    public void clearItemLayer() {
        // This assigns a new list. Anyone holding the old list still sees its contents.
        itemLayer = new List<GameObject>();
    }
    //Sets corpseLayer to empty array.
    public void clearCorpseLayer() {
        corpseLayer = new List<GameObject>();
    }
}
