/*
 * Runs the player on a tile board: TakeTurn polls the keyboard and mouse, and each action that
 * spends a turn sets the TurnController's turn field to 1. Moves go through the board's tiles, and
 * a step into an occupied tile becomes an attack. A fixed item array, kept in step with the
 * numItemsInInventory counter, feeds equipping, dropping, eating, using, harvesting and crafting.
 * Keys set mouseMode, and the Click methods read it to decide what a slot click does. Update
 * rebuilds recipesList every frame, and recipeSelector indexes into that list. ExploreVisibleTiles
 * keeps the fog state of the tiles around the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Scene objects are located by name in Start. Every board, turn, music and announcement call
    /// goes through these fields, so they stay null until Start has run.
    /// </summary>
    private GameObject board;
    private GameObject controller;
    private GameObject musicPlayer;   
    private GameObject announcementText;   
    public int startingHealth;
    public int startingHunger;
    public int baseAttackPower;
    public Creature selfCreature;
    public Item[] inventory;
    /// <summary>
    /// Start sets this to 10 and sizes the inventory array with it. Slots at or above inventorySize
    /// exist, but the capacity checks compare numItemsInInventory with inventorySize.
    /// </summary>
    public int maxInventorySize;       // limit to the character's size of inventory. This number should be even.
    public int inventorySize;          // number of item slots the character has available
    /// <summary>
    /// Every add and remove updates this together with the inventory array. Fills take the first
    /// null slot, so while the count is below inventorySize that slot's index is at most the count.
    /// Example: 5 of 6 slots used means a free slot at index 5 or lower.
    /// </summary>
    public int numItemsInInventory;    // number of items the player has
    public Item selectedItem;
    public Item weapon;
    public Item armor;
    /// <summary>
    /// Rebuilt in every Update from the recipes that can be crafted right now, so its length and
    /// order can change between frames.
    /// </summary>
    public List<Recipe> recipesList;
    public List<Recipe> standardRecipes;
    public List<Recipe> cookingRecipes;
    /// <summary>
    /// The up and down keys keep this between 0 and recipesList.Count - 1, and the c key resets it
    /// to 0. The list can shrink under it, so TryCraftSelected checks the bound again.
    /// </summary>
    public int recipeSelector;

    /// <summary>
    /// Holds "default", "drop", "equip", "use", "eat" or "look". Keys in TakeTurn set it, and it
    /// stays set across clicks until escape returns it to "default".
    /// </summary>
    public string mouseMode;
    /// <summary>
    /// Tiles marked "visible" by the last ExploreVisibleTiles call, kept so the next call can
    /// demote them to "explored".
    /// </summary>
    public List<Tile> visibleTiles;
    public float VisionRadius;  // set to 8.8 for circular vision

    /// <summary>
    /// Limits Update's water check to the first frame it runs.
    /// </summary>
    public bool firstFrame = true;
    /// <summary>
    /// -1 means no slot is chosen. The slot actions refuse -1, and dropItem and any consuming
    /// action reset the field to -1.
    /// </summary>
    public int selectedIndex = -1;
    public bool showInventory = true;
    public bool showAnnouncements = true;
    public bool showCraftingMenu = true;

    // Start is called before the first frame update
    private void Start()
    {
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");
        musicPlayer = GameObject.Find("MusicPlayer");
        announcementText = GameObject.Find("AnnouncementText");

        // The array holds 10 entries, but only 6 count toward the carrying limit.
        maxInventorySize = 10;
        inventorySize = 6;
        numItemsInInventory = 0;
        inventory = new Item[maxInventorySize];
        recipesList = new List<Recipe>();
        standardRecipes = new List<Recipe>();
        cookingRecipes = new List<Recipe>();

        // The recipe lists are created just above, before these generators add to them.
        GenerateStandardRecipes();
        GenerateCookingRecipes();
        mouseMode = "default";
        visibleTiles = new List<Tile>();
        VisionRadius = 8.8f;
        // visibleTiles is still empty here, so this first call only marks the starting view as
        // visible.
        ExploreVisibleTiles();
    }

    private void Awake()
    {
        // Unity runs Awake before Start, so the Player creature exists before Start and before the
        // first Update. The transform position is truncated to integer tile coordinates.
        selfCreature = new Player((int)gameObject.transform.position.x, (int)gameObject.transform.position.y, gameObject);
    }

    private void Update() 
    {
        // A new list is made each frame, so recipes whose inputs were used up drop out.
        // Craftability depends on both the inventory and nearby cooking sources.
        recipesList = new List<Recipe>();
        foreach(Recipe r in standardRecipes)
        {
            if(canCraft(r))
            {
                recipesList.Add(r);
            }
        }

        // Cooking recipes are appended after the standard ones, so their indices shift whenever
        // the set of craftable standard recipes changes.
        if(nearbyCookingSource())
        {
            foreach(Recipe r in cookingRecipes)
            {
                if(canCraft(r))
                {
                    recipesList.Add(r);
                }
            }
        }

        // Only on the first Update: while the tile under the player is water, the player is
        // teleported to a random tile and the terrain is read again.
        if (firstFrame)
        {
            firstFrame = false;
            Debug.Log("First frame here");
            string terrain = board.GetComponent<BoardController>().GetTile((int)gameObject.transform.position.x, (int)gameObject.transform.position.y).terrainType;

            while (terrain == "water")
            {
                Debug.Log("terrain type: " + terrain);
                TeleportRandom();
                terrain = board.GetComponent<BoardController>().GetTile((int)gameObject.transform.position.x, (int)gameObject.transform.position.y).terrainType;
            }
            
            Debug.Log("final terrain type: " + terrain);
            Debug.Log("Loop resolved: player pos = (" + gameObject.transform.position.x + "," + gameObject.transform.position.y + ")");
        }
    }

    public void TeleportRandom()
    {
        // Random.value is a fraction scaled by the board's width and height, then truncated to an
        // integer tile coordinate.
        int pX = (int)(Random.value * board.GetComponent<BoardController>().width);
        int pY = (int)(Random.value * board.GetComponent<BoardController>().height);

        Debug.Log("Target pos: (" + pX + "," + pY + ")");
        // The old tile's unit layer is cleared before the transform moves, while the current
        // position still points at that tile.
        board.GetComponent<BoardController>().GetTile((int)gameObject.transform.position.x, (int)gameObject.transform.position.y).clearUnitLayer();
        gameObject.transform.position = new Vector3Int(pX, pY, 0);
    }

    void Move(int x, int y)
    {
        int pX = (int)gameObject.transform.position.x + x;
        int pY = (int)gameObject.transform.position.y + y;

        // Example: pressing d at (4,7) targets (5,7). If that tile is walkable, not blocked by a
        // plant and empty, the player steps there. If a unit stands there, no step happens and the
        // check below attacks it. The caller sets the turn flag either way.
        if (isMoveValid(pX, pY) && !isTileOccupied(pX, pY))
        {
            Vector2Int pastPos = new Vector2Int((int)gameObject.transform.position.x, (int)gameObject.transform.position.y);
            board.GetComponent<BoardController>().GetTile(pastPos.x, pastPos.y).clearUnitLayer();
            Debug.Log("Clearing unit layer on tile: (" + pastPos.x + "," + pastPos.y + ")");

            gameObject.transform.position += new Vector3Int(x, y, 0);
        }
        // This is checked after any step, so a blocked move into a creature spends the action as
        // an attack.
        if(isTileOccupied(pX, pY))
        {
            AttackTile(pX, pY);
        }
    }

    void MoveWorldCoordinates(Vector2Int pos)
    {
        Vector2Int pastPos = new Vector2Int((int)gameObject.transform.position.x, (int)gameObject.transform.position.y);

        // Clicking the player's own tile does nothing.
        if(pastPos == pos)
        {
            return;
        }


        // Unlike Move, the position is set first and then the old tile is cleared, using pastPos
        // captured before the move.
        if (isMoveValid(pos.x, pos.y) && !isTileOccupied(pos.x, pos.y))
        {
            gameObject.transform.position = new Vector3Int(pos.x, pos.y, 0);
            board.GetComponent<BoardController>().GetTile(pastPos.x, pastPos.y).clearUnitLayer();
        }
        if (isTileOccupied(pos.x, pos.y))
        {
            AttackTile(pos.x, pos.y);
        }
    }

    /// <summary>
    /// The checks run in this order: off-board (null) tiles fail, then tiles with an impassable
    /// plant fail, and otherwise the tile's walkable flag decides. A null tile is never
    /// dereferenced.
    /// </summary>
    bool isMoveValid(int x, int y)
    {
        Tile t = board.GetComponent<BoardController>().GetTile(x, y);

        if (t == null)
        {
            return false;
        }

        // A plant whose passable flag is false blocks the tile even when its terrain is walkable.
        if(t.plantLayer != null && !t.plantLayer.GetComponent<PlantSetter>().selfPlant.passable)
        {
            return false;
        }

        if (t.walkable)
        {
            return true;
        }

        return false;
    }

    bool isTileOccupied(int x, int y)
    {
        // Off-board positions count as unoccupied, so Move and AttackTile never attack outside the
        // board.
        Tile t = board.GetComponent<BoardController>().GetTile(x, y);

        if (t == null)
        {
            return false;
        }

        if (t.hasUnit())
        {
            return true;
        }

        return false;
    }

    public void TakeTurn()
    {
        // Each key is tested on its own, so several keys pressed in the same call all act.
        // Movement, right click, h, g and space set the turn flag. Mode keys, toggles, p, b and x
        // do not.
        wasdMovementInput();

        numpadMovementInput();

        // right click to move to mouse location
        if (Input.GetMouseButtonDown(1))
        {
            // Moves at most one tile along the line toward the cursor.
            MoveToMouse();
            controller.GetComponent<TurnController>().turn = 1;
        }

        // h to harvest from a plant
        if(Input.GetKeyDown("h"))
        {
            Harvest();
            controller.GetComponent<TurnController>().turn = 1;
        }

        // g to pick up items
        if(Input.GetKeyDown("g"))
        {
            pickupCurrentTile();
            controller.GetComponent<TurnController>().turn = 1;
        }
        

        if(Input.GetKeyDown("p"))
        {
            TeleportRandom();
        }

        // q to drop an item 
        if (Input.GetKeyDown("q"))
        {
            // The q, z, u and e keys only set mouseMode. The drop, equip, use or eat happens when
            // a slot is then clicked.
            mouseMode = "drop";
        }

        // z to equip an item
        if (Input.GetKeyDown("z"))
        {
            mouseMode = "equip";
        }


        // u to use an item
        if (Input.GetKeyDown("u"))
        {
            mouseMode = "use";
        }

        // e to eat an item
        if (Input.GetKeyDown("e"))
        {
            mouseMode = "eat";
        }

        // escape to cancel mouse mode
        if (Input.GetKey("escape"))
        {
            // This uses GetKey rather than GetKeyDown, so it fires on every call while escape is
            // held.
            mouseMode = "default";
        }


        // b to butcher an item
        if (Input.GetKeyDown("b"))
        {
            // Butchering does not set the turn flag.
            butcherCurrentTile();
        }

        // i to toggle the inventory
        if (Input.GetKeyDown("i"))
        {
            showInventory = !showInventory;
        }

        

        // l to toggle the announcement log
        if (Input.GetKeyDown("l"))
        {
            showAnnouncements = !showAnnouncements;
        }


        // c to toggle the crafting menu
        if (Input.GetKeyDown("c"))
        {
            showCraftingMenu = !showCraftingMenu;
            // Toggling the menu either way resets the selection to the top of the list.
            recipeSelector = 0;
        }

        // if in look mode
        if (Input.GetMouseButtonDown(0) && (mouseMode == "default"))
        {
            // Left-click inspection happens only in default mode.
            LookAtTile(MouseOverTile());
        }

        // toggle music with m
        if(Input.GetKeyDown("m"))
        {
            toggleMuteMusic();
        }

        // scroll recipe selector when crafting menu is open
        if(Input.GetKeyDown("up"))
        {
            // Example: with 3 recipes the selector moves between 0 and 2. With an empty list, down
            // never increments because 0 < -1 is false.
            if(recipeSelector > 0)
            {
                recipeSelector--;
            }
        }
        if (Input.GetKeyDown("down"))
        {
            if (recipeSelector < recipesList.Count-1)
            {
                recipeSelector++;
            }
        }

        // x to attempt to craft currently selected recipe
        if(Input.GetKeyDown("x"))
        {
            // Crafting works only while the crafting menu is shown.
            if(showCraftingMenu)
            {
                TryCraftSelected();
            }
        }

        if (Input.GetKeyDown("space"))
        {
            // advances time by 1 turn
            controller.GetComponent<TurnController>().turn = 1;
        }
    }


    void wasdMovementInput()
    {
        // movement inputs
        if (Input.GetKeyDown("w"))
        {
            // w is +y, so up on the board is positive y.
            Move(0, 1);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("a"))
        {
            Move(-1, 0);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("s"))
        {
            Move(0, -1);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("d"))
        {
            Move(1, 0);
            controller.GetComponent<TurnController>().turn = 1;
        }

    }

    void numpadMovementInput()
    {


        // movement inputs
        if (Input.GetKeyDown("[1]"))
        {
            // The numpad works like a compass: 7, 8 and 9 move toward +y, 1, 2 and 3 toward -y,
            // and 4 and 6 along x.
            Move(-1, -1);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("[2]"))
        {
            Move(0, -1);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("[3]"))
        {
            Move(1, -1);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("[4]"))
        {
            Move(-1, 0);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("[5]"))
        {
            // Numpad 5 spends a turn without moving.
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("[6]"))
        {
            Move(1, 0);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("[7]"))
        {
            Move(-1, 1);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("[8]"))
        {
            Move(0, 1);
            controller.GetComponent<TurnController>().turn = 1;
        }
        if (Input.GetKeyDown("[9]"))
        {
            Move(1, 1);
            controller.GetComponent<TurnController>().turn = 1;
        }

    }

    public void ExploreVisibleTiles()
    {
        // The old view is demoted first and the new view promoted after, so a tile in both sets
        // ends up "visible". Reversing the order would leave tiles in view marked "explored".
        foreach(Tile t in visibleTiles)
        {
            if(t != null)
            {
                t.visibility = "explored";
                board.GetComponent<BoardController>().RefreshFogOnTile(t);
            }
        }

        // Recomputed around the player's current integer position with VisionRadius.
        visibleTiles = board.GetComponent<BoardController>().GetTilesInRadius((int)gameObject.transform.position.x, (int)gameObject.transform.position.y, VisionRadius);
        
        foreach(Tile t in visibleTiles)
        {
            if(t != null)
            {
                t.visibility = "visible";
                board.GetComponent<BoardController>().RefreshFogOnTile(t);
            }
        }

    }

    //select a slot to be used, dropped, eaten, etc
    public void ClickInventory(int selectedIndex)
    {
        // The parameter hides the selectedIndex field, so the field is not changed here. Each mode
        // hands the slot to its handler, while "default" and "look" only log.
        if(mouseMode == "default")
        {
            Debug.Log("default mouse click");
        }
        if(mouseMode == "eat")
        {
            eatInventoryIndex(selectedIndex);
        }
        if (mouseMode == "drop")
        {
            dropInventoryIndex(selectedIndex);
        }
        if (mouseMode == "use")
        {
            useInventoryIndex(selectedIndex);
        }
        if (mouseMode == "look")
        {
            Debug.Log("look mouse click");
        }
        if (mouseMode == "equip")
        {
            equipInventoryIndex(selectedIndex);
        }
    }

    // interact with weapon
    public void ClickWeapon()
    {
        if(mouseMode == "default")
        {
            return;
        }
        // In drop mode the weapon is spawned at the player's position and the weapon slot is
        // emptied.
        if (mouseMode == "drop")
        {
            if (weapon != null)
            {
                dropItem(weapon);
                weapon = null;
            }
        }
        if (mouseMode == "use")
        {
            return;
        }
        if (mouseMode == "look")
        {
            return;
        }
        if (mouseMode == "equip")
        {
            // In equip mode a click on the weapon slot unequips the weapon. The count check
            // guarantees an empty slot, so the loop places the weapon before it is cleared. With a
            // full inventory, nothing happens.
            if(weapon != null && numItemsInInventory < inventorySize)
            {
                for (int i = 0; i < maxInventorySize; i++)
                {
                    if (inventory[i] == null)
                    {
                        inventory[i] = weapon;
                        numItemsInInventory++;
                        break;
                    }
                }
                weapon = null;
            }
        }
    }

    // interact with armor
    public void ClickArmor()
    {
        if (mouseMode == "default")
        {
            return;
        }
        // Like ClickWeapon, but the creature's armorValue is reset to 0 whenever armor leaves the
        // armor slot.
        if (mouseMode == "drop")
        {
            if (armor != null)
            {
                dropItem(armor);
                armor = null;
                selfCreature.armorValue = 0;
            }
        }
        if (mouseMode == "use")
        {
            return;
        }
        if (mouseMode == "look")
        {
            return;
        }
        if (mouseMode == "equip")
        {
            // The inventory must have room, which guarantees the loop finds an empty slot for the
            // armor.
            if (armor != null && numItemsInInventory < inventorySize)
            {
                for (int i = 0; i < maxInventorySize; i++)
                {
                    if (inventory[i] == null)
                    {
                        inventory[i] = armor;
                        numItemsInInventory++;
                        selfCreature.armorValue = 0;
                        break;
                    }
                }
                armor = null;
            }
        }
    }

    // run at the end of each turn
    public void EndOfTurnEffects()
    {
        // lose a point of health if starving
        if (selfCreature.hunger > 0)
        {
            // Hunger falls by 1 per call and stops at 0. Example: hunger 1 and health 10 become
            // hunger 0 and health 9 in the same call, and health then drops by 1 on every later
            // call until hunger rises.
            selfCreature.hunger--;
        }
        if (selfCreature.hunger <= 0)
        {
            selfCreature.health--;
        }
    }

    // attacks a target
    public void Attack(Creature target)
    {
        // Damage is the creature's attackPower plus the equipped weapon's attackPower. Example: 2
        // plus a weapon of 3 takes 5 from the target's health.
        int damage = 0;

        damage += selfCreature.attackPower;

        // attack power if weapon equipped
        if (weapon != null)
        {
            damage += weapon.attackPower;
        }

        target.health -= damage;

        Debug.Log("You hit the " + target.name + " down to " + target.health + " health!");
        announcementText.GetComponent<Announcements>().AddAnnouncement("You hit the " + target.name + " down to " + target.health + " health!");
    }

    public void AttackTile(int x, int y)
    {
        // The occupied test runs first, so the creature is read from the tile's unit layer only
        // when a unit is present.
        Tile t = board.GetComponent<BoardController>().GetTile(x, y);

        if(isTileOccupied(x, y))
        {
            Creature c = t.unitLayer.GetComponent<CreatureBehavior>().selfCreature;
            Attack(c);
        }
    }



    // recipes
    public void GenerateStandardRecipes()
    {
        // Craft matches inputs by item name, so the input items here serve only as name templates.
        // Each output item object is the one Craft places in the inventory.
        List<ItemAmount> input = new List<ItemAmount>();
        List<ItemAmount> output = new List<ItemAmount>();

        //making a campfire
        input = new List<ItemAmount>();
        // Log is the input for both Campfire and Club, so with one log both recipes are listed,
        // and crafting either one uses it up.
        input.Add(new ItemAmount(new Log(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new Campfire(null), 1));
        Recipe r = new Recipe("Campfire", input, output);
        standardRecipes.Add(r);


        // creating a sharpened stick
        input = new List<ItemAmount>();
        input.Add(new ItemAmount(new Stick(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new SharpenedStick(null), 1));
        r = new Recipe("SharpenedStick", input, output);
        standardRecipes.Add(r);

        // creating a sharpened stone
        input = new List<ItemAmount>();
        input.Add(new ItemAmount(new Stone(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new SharpenedStone(null), 1));
        r = new Recipe("SharpenedStone", input, output);
        standardRecipes.Add(r);

        // creating rope
        input = new List<ItemAmount>();
        input.Add(new ItemAmount(new PlantFiber(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new Rope(null), 1));
        r = new Recipe("Rope", input, output);
        standardRecipes.Add(r);

        // creating a celt
        input = new List<ItemAmount>();
        // Two Celt recipes accept either a plain or a sharpened stick, and both can appear in
        // recipesList at once.
        input.Add(new ItemAmount(new SharpenedStone(null), 1));
        input.Add(new ItemAmount(new Stick(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new Celt(null), 1));
        r = new Recipe("Celt", input, output);
        standardRecipes.Add(r);

        // creating a celt (sharpened stick)
        input = new List<ItemAmount>();
        input.Add(new ItemAmount(new SharpenedStone(null), 1));
        input.Add(new ItemAmount(new SharpenedStick(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new Celt(null), 1));
        r = new Recipe("Celt (sharpened stick)", input, output);
        standardRecipes.Add(r);

        // creating a spear
        input = new List<ItemAmount>();
        input.Add(new ItemAmount(new SharpenedStone(null), 1));
        input.Add(new ItemAmount(new Rope(null), 1));
        input.Add(new ItemAmount(new Stick(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new Spear(null), 1));
        r = new Recipe("Spear", input, output);
        standardRecipes.Add(r);

        // creating a club
        input = new List<ItemAmount>();
        input.Add(new ItemAmount(new Log(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new Club(null), 1));
        r = new Recipe("Club", input, output);
        standardRecipes.Add(r);

    }

    public void GenerateCookingRecipes()
    {
        // Update offers these only while nearbyCookingSource returns true.
        List<ItemAmount> input = new List<ItemAmount>();
        List<ItemAmount> output = new List<ItemAmount>();

        // cooking an apple
        input = new List<ItemAmount>();
        input.Add(new ItemAmount(new Apple(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new CookedApple(null), 1));
        Recipe r = new Recipe("Cooked apple", input, output);
        cookingRecipes.Add(r);

        // cooking meat
        input = new List<ItemAmount>();
        input.Add(new ItemAmount(new Meat(null), 1));
        output = new List<ItemAmount>();
        output.Add(new ItemAmount(new CookedMeat(null), 1));
        r = new Recipe("Cooked meat", input, output);
        cookingRecipes.Add(r);
    }

    public bool canCraft(Recipe r)
    {
        // The whole array is passed, including null slots and slots at or above inventorySize.
        if(r.canCraft(inventory))
        {
            return true;
        }
        return false;
    }

    // assumes a recipe can be crafted already
    // removes items from input and adds them to output
    public void Craft(Recipe r)
    {
        // removes items that will be crafted from inventory
        foreach(ItemAmount i in r.input)
        {
            // For each input, the first matching slots, lowest index first, are cleared up to the
            // required amount. Example: for a Celt with SharpenedStone in slots 1 and 4 and a
            // Stick in slot 2, slots 1 and 2 are cleared, slot 4 is kept, and the count drops by
            // 2.
            int inputAmount = i.amount;
            for(int j = 0; j < inventory.Length; j++)
            {
                if(inventory[j] != null)
                {
                    if(inventory[j].name == i.item.name && inputAmount > 0)
                    {
                        inventory[j] = null;
                        numItemsInInventory--;
                        inputAmount--;
                    }
                }
            }
        }

        // adds the items that have been crafted to the player's inventory
        // if inventory is full, drops the item on the ground
        foreach (ItemAmount i in r.output)
        {
            // Inputs are removed before outputs are placed, so freed slots can hold the results.
            // Example: with all 6 slots full, crafting Rope from fiber frees one slot and the rope
            // fills it. Anything that does not fit is spawned at the player's position.
            int outputAmount = i.amount;
            for (int j = 0; j < outputAmount; j++)
            {
                if (numItemsInInventory < inventorySize)
                {
                    for (int k = 0; k < maxInventorySize; k++)
                    {
                        if (inventory[k] == null)
                        {
                            inventory[k] = i.item;
                            numItemsInInventory++;
                            break;
                        }
                    }
                }
                else
                {
                    GameObject dropItem;
                    dropItem = Instantiate(Resources.Load("Prefabs/Items/" + i.item.prefabName)) as GameObject;
                    dropItem.GetComponent<ItemSetter>().selfItem = i.item;
                    dropItem.transform.position = gameObject.transform.position;

                    announcementText.GetComponent<Announcements>().AddAnnouncement("You can't carry any more. Dropping excess items on the ground");
                }
            }
        }
    }

    // attempts to craft the currently select recipe from the recipes list
    public void TryCraftSelected()
    {
        // The list can change between frames, so the selector is bounds-checked and the recipe is
        // checked again. When crafting fails, the message lists each input's amount followed by
        // the item's string form.
        if(recipeSelector < recipesList.Count && recipesList[recipeSelector] != null)
        {
            if (canCraft(recipesList[recipeSelector]))
            {
                Craft(recipesList[recipeSelector]);
            }
            else
            {
                string say;

                say = "You don't have the materials to craft that. You need";
                for(int i = 0; i < recipesList[recipeSelector].input.Count; i++)
                {
                    say += " " + recipesList[recipeSelector].input[i].amount + " " + recipesList[recipeSelector].input[i].item;
                }

                say += ".";

                announcementText.GetComponent<Announcements>().AddAnnouncement(say);
            }
        }
        else
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("No recipe selected.");
        }
    }

    // determines if the player is near a cooking source like a campfire
    public bool nearbyCookingSource()
    {
        Vector3 pos = gameObject.transform.position;

        // Covers the player's tile and its eight neighbours. Off-board positions return null and
        // are skipped. Example: at x = 0 the x - 1 column is skipped.
        Tile[] tiles =
        {
            board.GetComponent<BoardController>().GetTile((int)pos.x ,(int)pos.y),
            board.GetComponent<BoardController>().GetTile((int)pos.x - 1, (int)pos.y + 1),
            board.GetComponent<BoardController>().GetTile((int)pos.x, (int)pos.y + 1),
            board.GetComponent<BoardController>().GetTile((int)pos.x + 1, (int)pos.y + 1),
            board.GetComponent<BoardController>().GetTile((int)pos.x - 1, (int)pos.y),
            board.GetComponent<BoardController>().GetTile((int)pos.x + 1, (int)pos.y),
            board.GetComponent<BoardController>().GetTile((int)pos.x - 1, (int)pos.y - 1),
            board.GetComponent<BoardController>().GetTile((int)pos.x, (int)pos.y - 1),
            board.GetComponent<BoardController>().GetTile((int)pos.x + 1, (int)pos.y - 1)
        };

        foreach(Tile t in tiles)
        {
            if (t != null)
            {
                foreach (GameObject go in t.itemLayer)
                {
                    // Returns as soon as any item object on these tiles has its cookingSource flag
                    // set.
                    if (go.GetComponent<ItemSetter>().selfItem.cookingSource)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    // determines if the player is near a cooking source like a campfire
    public bool nearbyCookingSourceRadius(float r)
    {
        Vector3 pos = gameObject.transform.position;

        // Does the same cooking-source test as the method above, over the tiles GetTilesInRadius
        // returns for radius r.
        List<Tile> tiles = board.GetComponent<BoardController>().GetTilesInRadius((int)pos.x, (int)pos.y, r);

        foreach (Tile t in tiles)
        {
            foreach (GameObject go in t.itemLayer)
            {
                if(go.GetComponent<ItemSetter>().selfItem.cookingSource)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void toggleMuteMusic()
    {
        // Flips the mute flag on the music player's AudioSource, so each call switches between
        // muted and playing.
        musicPlayer.GetComponent<AudioSource>().mute = !musicPlayer.GetComponent<AudioSource>().mute;
    }

    public void pickupItem(GameObject target)
    {


        // There is no capacity check here, so callers test numItemsInInventory < inventorySize
        // first. The item reference goes into the first empty slot, then the world object is
        // destroyed.
        Item targetItem = target.GetComponent<ItemSetter>().selfItem;

        for(int i = 0; i < maxInventorySize; i++)
        {
            if(inventory[i] == null)
            {
                inventory[i] = targetItem;
                break;
            }
        }

        Destroy(target);
        numItemsInInventory++;
    }

    public void butcherTarget(GameObject target)
    {
        // The butchering itself is done by the corpse's own Butcher method.
        target.GetComponent<CorpseSetter>().selfCorpse.Butcher();
    }

    // pick up an item from a plant
    public void Harvest()
    {
        // The checks run in order: a plant is present, its item list exists, the list is not
        // empty, then there is room. Each message ends the action early.
        Tile t = board.GetComponent<BoardController>().GetTile((int)gameObject.transform.position.x, (int)gameObject.transform.position.y);

        if(t.plantLayer == null)
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("There's no plant here.");
            return;
        }

        Plant plant = t.plantLayer.GetComponent<PlantSetter>().selfPlant;

        if(plant.items == null)
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("This plant can't be harvested.");
            return;
        }

        if(plant.items.Count == 0)
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("There's nothing to be harvested here.");
            return;
        }

        if(numItemsInInventory < inventorySize)
        {

            // Takes the plant's first item and removes it from the plant's list, so each press
            // harvests one item.
            Item target = plant.items[0];

            for (int i = 0; i < maxInventorySize; i++)
            {
                if (inventory[i] == null)
                {
                    inventory[i] = target;
                    break;
                }
            }

            plant.items.RemoveAt(0);
            numItemsInInventory++;
        }
        else
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("You can't carry any more.");
        }
    }

    public void pickupCurrentTile()
    {
        Tile t = board.GetComponent<BoardController>().GetTile((int)gameObject.transform.position.x, (int)gameObject.transform.position.y);

        List<GameObject> items = t.itemLayer;

        // An empty item layer only produces a message.
        if(items.Count == 0)
        {
            Debug.Log("There's nothing on the ground.");
            announcementText.GetComponent<Announcements>().AddAnnouncement("There's nothing on the ground.");
            return;
        }

        if(numItemsInInventory < inventorySize)
        {
            // One item per press: pickupItem destroys the item's GameObject, and RemoveAt(0) drops
            // it from the tile's list before clearItemLayer runs.
            pickupItem(items[0]);
            items.RemoveAt(0);
            t.clearItemLayer();
        }
        else
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("You can't carry any more.");
        }
    }

    public void butcherCurrentTile()
    {
        Tile t = board.GetComponent<BoardController>().GetTile((int)gameObject.transform.position.x, (int)gameObject.transform.position.y);

        List<GameObject> corpses = t.corpseLayer;

        if (corpses.Count == 0)
        {
            Debug.Log("There is nothing here to butcher. Try standing over a corpse.");
            announcementText.GetComponent<Announcements>().AddAnnouncement("There is nothing here to butcher. Try standing over a corpse.");
            return;
        }

        // Only the first corpse is butchered per press, and it is removed from the tile's list
        // afterward.
        butcherTarget(corpses[0]);
        corpses.RemoveAt(0);
    }

    public void dropItem(Item item)
    {
        // create an equivalent item in the world
        GameObject dropItem;
        // The prefab is loaded from Resources by the item's prefabName, and the same Item object
        // is attached to it. The inventory is not touched here, so callers clear the slot.
        dropItem = Instantiate(Resources.Load("Prefabs/Items/" + item.prefabName)) as GameObject;
        dropItem.GetComponent<ItemSetter>().selfItem = item;
        dropItem.transform.position = gameObject.transform.position;

        selectedIndex = -1;
    }

    public void equipInventoryIndex(int index)
    {
        if(index == -1)
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("Select an item to equip first.");
            return;
        }

        // The index is checked only against -1.
        if (inventory[index] != null)
        {
            if(inventory[index].equipable)
            {
                if(inventory[index].equipmentType == "weapon")
                {
                    // Equipping swaps with the current weapon. Example: a Spear in slot 2 while a
                    // Club is wielded puts the Club in slot 2 and leaves the count unchanged. With
                    // no weapon wielded, slot 2 empties and the count drops by 1.
                    Item temp = inventory[index];

                    if(weapon != null)
                    {
                        inventory[index] = weapon;
                    }
                    else
                    {
                        inventory[index] = null;
                        numItemsInInventory--;
                    }

                    weapon = temp;
                    
                }
                else if(inventory[index].equipmentType == "armor")
                {
                    Item temp = inventory[index];

                    if (armor != null)
                    {
                        inventory[index] = armor;
                    }
                    else
                    {
                        inventory[index] = null;
                        numItemsInInventory--;
                    }

                    armor = temp;
                    // The creature's armorValue is copied from the newly worn armor.
                    selfCreature.armorValue = armor.armorValue;
                }
                else
                {
                    Debug.Log("ERROR: unquipable item tried to equip.");
                    announcementText.GetComponent<Announcements>().AddAnnouncement("ERROR: unquipable item tried to equip.");
                }
            }
            else
            {
                announcementText.GetComponent<Announcements>().AddAnnouncement("That item is not equipable.");
            }
        }
        else
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("There's nothing to equip in that slot.");
        }
    }

    public void dropInventoryIndex(int index)
    {
        if (index == -1)
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("Select an item to drop first.");
            return;
        }

        if (inventory[index] != null)
        {
            dropItem(inventory[index]);
            inventory[index] = null;
            numItemsInInventory--;
        }
        else
        {
            Debug.Log("There's nothing to drop in that slot.");
            announcementText.GetComponent<Announcements>().AddAnnouncement("There's nothing to drop in that slot.");
        }
    }

    public void useInventoryIndex(int index)
    {
        if (index == -1)
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("Select an item to use first.");
            return;
        }

        if (inventory[index] != null)
        {
            // Use runs before the destroyOnUse check, so an item that is used up leaves its slot
            // only after its effect has applied.
            inventory[index].Use();

            if (inventory[index].destroyOnUse)
            {
                inventory[index] = null;
                numItemsInInventory--;
                selectedIndex = -1;
            }
        }
        else
        {
            Debug.Log("There's nothing to use in that slot.");
            announcementText.GetComponent<Announcements>().AddAnnouncement("There's nothing to use in that slot.");
        }
        
    }

    public void eatInventoryIndex(int index)
    {
        if (index == -1)
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("Select an item to eat first.");
            return;
        }

        if (inventory[index] != null)
        {
            // The same order applies to eating: Eat runs first, then destroyOnEat decides whether
            // the slot is cleared.
            inventory[index].Eat();

            if (inventory[index].destroyOnEat)
            {
                inventory[index] = null;
                numItemsInInventory--;
                selectedIndex = -1;
            }
        }
        else
        {
            Debug.Log("There's nothing to eat in that slot.");
            announcementText.GetComponent<Announcements>().AddAnnouncement("There's nothing to eat in that slot.");
        }

    }

    public Tile MouseOverTile()
    {
        Camera cam = Camera.main;
        // The main camera converts the mouse's screen position to world space, and CalcTileIndex
        // rounds it to the nearest tile. Outside the board, GetTile gives null.
        Vector3 mousePos = cam.ScreenToWorldPoint(Input.mousePosition);

        Vector2Int point = CalcTileIndex(new Vector2(mousePos.x, mousePos.y));

        return board.GetComponent<BoardController>().GetTile(point.x, point.y);
    }

    public void LookAtTile(Tile t)
    {
        // A null tile is reported as out of bounds.
        if (t != null)
        {
            // Only one thing is described, in this priority: a unit, then the first item on the
            // tile, then a plant, then nothing.
            if (t.unitLayer != null)
            {

                // The player's own tile is recognised by its PlayerController component and only
                // logged.
                if (t.unitLayer.GetComponent<PlayerController>())
                {
                    Debug.Log("You are here.");
                    return;
                }

                Creature c = t.unitLayer.GetComponent<CreatureBehavior>().selfCreature;
                Debug.Log("You see a " + c.name + ". It has " + c.health + " health. It is " + c.state + ".");
                announcementText.GetComponent<Announcements>().AddAnnouncement("You see a " + c.name + ". It has " + c.health + " health. It is " + c.state + ".");
                return;
            }
            if (t.itemLayer.Count > 0)
            {
                Item item = t.itemLayer[0].GetComponent<ItemSetter>().selfItem;
                Debug.Log("You see a " + item.name + ". " + item.description);
                announcementText.GetComponent<Announcements>().AddAnnouncement("You see a " + item.name + ". " + item.description);
                return;
            }
            if (t.plantLayer != null)
            {
                Plant p = t.plantLayer.GetComponent<PlantSetter>().selfPlant;
                Debug.Log("You see a " + p.name + ". " + p.description);
                announcementText.GetComponent<Announcements>().AddAnnouncement("You see a " + p.name + ". " + p.description);
                return;
            }

            Debug.Log("There's nothing there");
            announcementText.GetComponent<Announcements>().AddAnnouncement("There's nothing there");
        }
        else
        {
            Debug.Log("That's out of bounds.");
            announcementText.GetComponent<Announcements>().AddAnnouncement("That's out of bounds.");
        }
    }

    public Vector2Int CalcTileIndex(Vector2 coord)
    {
        // Rounds halves up. Example: 2.5 becomes 3, -0.5 becomes 0, and -0.6 becomes -1.
        return new Vector2Int((int)System.Math.Floor(coord.x + 0.5), (int)System.Math.Floor(coord.y + 0.5));
    }

    public int diagonalDistance(Vector2 start, Vector2 end)
    {
        float dx = end.x - start.x;
        float dy = end.y - start.y;

        // Chebyshev distance truncated to int. Example: (0,0) to (3,1) gives 3, the number of
        // diagonal-allowed steps.
        return (int)System.Math.Max(System.Math.Abs(dx), System.Math.Abs(dy));
    }

    public float lerp(float start, float end, float t)
    {
        return start + t * (end - start);
    }

    public Vector2 lerpPoint(Vector2 start, Vector2 end, float t)
    {
        return new Vector2(lerp(start.x, end.x, t), lerp(start.y, end.y, t));
    }

    public List<Tile> FindLine(Tile start, Tile end)
    {
        List<Tile> points = new List<Tile>();

        int stepCount = diagonalDistance(start.position, end.position);

        // Samples stepCount + 1 evenly spaced points from start to end. Example: (0,0) to (3,1)
        // gives 3 steps at t = 0, 1/3, 2/3 and 1, which round to (0,0), (1,0), (2,1) and (3,1).
        // When both ends are the same tile, the step is 0 and the line is one tile.
        for (int i = 0; i <= stepCount; i++)
        {
            float step = stepCount == 0 ? 0f : ((float)i / stepCount);
            Vector2 point = lerpPoint(start.position, end.position, step);
            // Math.Round rounds halves to even by default, so 0.5 becomes 0 and 1.5 becomes 2,
            // unlike the half-up rounding in CalcTileIndex.
            Vector2 finalPoint = new Vector2((int)System.Math.Round(point.x), (int)System.Math.Round(point.y));

            // Off-board points come back from GetTile as null and are still added, so the list
            // length stays stepCount + 1.
            Tile tile = board.GetComponent<BoardController>().GetTile((int)finalPoint.x, (int)finalPoint.y);


            points.Add(tile);
        }

        return points;
    }

    public void MoveToMouse()
    {
        // The player's current tile is the line's start.
        Tile t = board.GetComponent<BoardController>().GetTile((int)gameObject.transform.position.x, (int)gameObject.transform.position.y);

        Tile m = MouseOverTile();
        if (m == null)
        {
            return;
        }

        List<Tile> line = FindLine(t, m);

        // line[0] is the player's own tile and line[1] is the next tile toward the cursor.
        // Example: player at (2,2) and cursor at (6,3) give 4 steps, and at t = 0.25 the point
        // rounds to (3,2), the tile moved to. Clicking the player's own tile gives one element and
        // no move.
        if(line.Count > 1)
        {
            MoveWorldCoordinates(line[1].position);
        }
    }
}
