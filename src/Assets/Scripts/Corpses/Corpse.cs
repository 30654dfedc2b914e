using UnityEngine;
using System.Collections.Generic;

// Class to house the data of all corpses themselves.
public class Corpse
{

    // variables about the object itself to make it easier to interact with
    public GameObject selfObject;
    public GameObject board;
    public GameObject controller;
    public GameObject player;

    // variables that actually belong to the corpse
    public string name;
    public string prefabName;
    public string description;
    public int decay;
    public int maxDecay;
    public List<string> decayItems;
    public List<string> butcherItems;

    // constructor
    public Corpse(GameObject g)
    {
        // instantiating the core board, controller, and player objects
        player = GameObject.Find("Player");
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");

        // instantiate data about the object itself
        selfObject = g;

        // instantiate basic data about the Corpse
        name = "corpse";
        description = "A dead corpse.";
        prefabName = "Corpse";
        // decay counts up from 0 toward maxDecay. Subclass constructors run after this body, so
        // their values for maxDecay and the lists replace these.
        decay = 0;
        maxDecay = 50;

        // lists for items corpses can drop
        decayItems = new List<string>();
        decayItems.Add("Bone");

        butcherItems = new List<string>();
        butcherItems.Add("Bone");
        butcherItems.Add("Meat");
    }

    public Tile GetTile(int x, int y)
    {// returns the tile at a location on the map
        return board.GetComponent<BoardController>().GetTile(x, y);
    }

    /// <summary>
    /// Called once per decay step. With the default maxDecay of 50, the corpse is removed on the
    /// 50th call.
    /// </summary>
    public virtual void Decay()
    {
        decay++;
        if(decay >= maxDecay)
        {
            // Items are spawned first, so they can copy the corpse's position before it is
            // destroyed.
            DropItemsOnDecay();
            // The int casts truncate toward zero, so a corpse at (3.7, 2.2) maps to tile (3, 2).
            Vector2Int selfPos = new Vector2Int((int)selfObject.GetComponent<Transform>().position.x, (int)selfObject.GetComponent<Transform>().position.y);
            Tile selfTile = board.GetComponent<BoardController>().GetTile(selfPos.x, selfPos.y);
            GameObject.Destroy(selfObject);
            selfTile.clearCorpseLayer();
            controller.GetComponent<TurnController>().RefreshCorpseList();
            controller.GetComponent<TurnController>().tileClearSwitch = true;
        }
    }

    /// <summary>
    /// Removes the corpse at once, whatever its decay. It drops butcherItems instead of decayItems.
    /// </summary>
    public virtual void Butcher()
    {
        Debug.Log("You butcher the corpse.");
        DropItemsOnButcher();
        Vector2Int selfPos = new Vector2Int((int)selfObject.GetComponent<Transform>().position.x, (int)selfObject.GetComponent<Transform>().position.y);
        Tile selfTile = board.GetComponent<BoardController>().GetTile(selfPos.x, selfPos.y);
        Debug.Log("target tile: (" + selfPos.x + "," + selfPos.y + ")");
        GameObject.Destroy(selfObject);
        selfTile.clearCorpseLayer();
        controller.GetComponent<TurnController>().RefreshCorpseList();
        controller.GetComponent<TurnController>().tileClearSwitch = true;
    }

    public virtual void DropItemsOnDecay()
    {
        foreach (string x in decayItems)
        {
            // Each name must match a prefab under Resources/Prefabs/Items, or Instantiate gets
            // null and throws. Duplicate names spawn one object each.
            GameObject newItemObject = GameObject.Instantiate(Resources.Load("Prefabs/Items/" + x)) as GameObject;
            newItemObject.GetComponent<Transform>().position = selfObject.GetComponent<Transform>().position;
        }
    }

    public virtual void DropItemsOnButcher()
    {
        foreach (string x in butcherItems)
        {
            GameObject newItemObject = GameObject.Instantiate(Resources.Load("Prefabs/Items/" + x)) as GameObject;
            newItemObject.GetComponent<Transform>().position = selfObject.GetComponent<Transform>().position;
        }
    }
}
