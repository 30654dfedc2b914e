// Stands in for what Unity's editor holds: the two scenes, the prefabs and the placeholder art the
// scripts load, built in code and registered with the stand-in engine. The program and the tests both use it.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Size of the generated board. The player starts at its centre, (100, 100), and the tests loop
    /// over it.
    /// </summary>
    public const int Width = 200, Height = 200;
    /// <summary>
    /// Each name gets a prefab at Prefabs/Items/&lt;name&gt;, driven by the class
    /// &lt;name&gt;Setter, so every entry needs a matching class.
    /// </summary>
    public static readonly string[] Items = { "Apple", "Bone", "Campfire", "Celt", "Club", "CookedApple", "CookedMeat", "Log", "Meat", "PlantFiber", "Rope", "SharpenedStick", "SharpenedStone", "Spear", "Stick", "Stone" };
    static bool registered;

    public static void Register()
    {
        // Registration happens only once, however often the program or the tests call this.
        if (registered) return;
        registered = true;
        Host.RegisterScene(0, MainMenuScene);
        Host.RegisterScene(1, GameScene);
        foreach (string item in Items) Prefab("Prefabs/Items/" + item, "Item", item + "Setter");
        foreach (string plant in new[] { "Grass", "Pinetree", "Bush", "BerryBush" }) Prefab("Prefabs/Plants/" + plant, "Plant", plant + "Setter");
        foreach (string unit in new[] { "Triceratops", "Microraptor", "Allosaurus", "Goblin" }) Prefab("Prefabs/Units/" + unit, "Creature", unit + "Behavior");
        foreach (string corpse in new[] { "TriceratopsCorpse", "MicroraptorCorpse", "AllosaurusCorpse" }) Prefab("Prefabs/Corpses/" + corpse, "Corpse", corpse + "Setter");
        // The goblin's corpse uses the plain CorpseSetter, which the tests see as a corpse named
        // "corpse".
        Prefab("Prefabs/Corpses/GoblinCorpse", "Corpse", "CorpseSetter");
        foreach (string sprite in new[] { "Bushes/Bush", "Bushes/Bush1Berry", "Bushes/Bush2Berry", "Bushes/Bush3Berry", "TileSprites/FogExplored", "TileSprites/FogUnexplored" })
        {
            // The sprite takes the name after the folder. Bushes/Bush1Berry is registered at
            // Sprites/Bushes/Bush1Berry with the name Bush1Berry.
            Host.RegisterAsset("Sprites/" + sprite, new Sprite { name = sprite.Substring(sprite.IndexOf('/') + 1) });
        }
    }

    // A prefab: its tag, a SpriteRenderer with a blank placeholder sprite named after it, and its script.
    static void Prefab(string path, string tag, string script)
    {
        // The name is the last path segment, so Prefabs/Units/Goblin gives Goblin. The tests see
        // spawned copies with names such as GoblinCorpse(Clone).
        GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { tag = tag };
        Host.RegisterAsset(path, prefab);
        prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = prefab.name };
        // Adds the script by name through AddComponent<T>, looking up the type in the assembly
        // that holds Player. An unknown name gives a null type, and MakeGenericMethod then throws.
        typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(Player).Assembly.GetType(script)).Invoke(prefab, null);
    }

    // Builds an object inactive, lets setup add its components and set their fields, then activates it (Awake).
    static GameObject Make(string name, Transform parent, Action<GameObject> setup)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        g.transform.parent = parent;
        setup(g);
        g.SetActive(true);
        return g;
    }

    // An object with a component and the script that drives it, neither with fields to set.
    static void Make<TComponent, TScript>(string name) where TComponent : Component, new() where TScript : Component, new()
    {
        // Built at the scene root.
        Make(name, null, g =>
        {
            g.AddComponent<TComponent>();
            g.AddComponent<TScript>();
        });
    }

    /// <summary>
    /// Returns the button object. Its label is child 0, a TextMeshProUGUI object named name +
    /// "Text", which the crafting tests read back.
    /// </summary>
    static GameObject Button(string name, Transform parent, string label, UnityAction onClick)
    {
        return Make(name, parent, g =>
        {
            g.AddComponent<Button>().onClick.AddListener(onClick);
            Make(name + "Text", g.transform, t => t.AddComponent<TextMeshProUGUI>().text = label);
        });
    }

    static void MainMenuScene()
    {
        // Set by the setup below before the buttons are built. The click lambdas read it only when
        // they are invoked.
        MainMenu menu = null;
        Make("MainMenu", null, g => menu = g.AddComponent<MainMenu>());
        Button("Play", null, "Play", () => menu.PlayGame());
        Button("Quit", null, "Quit", () => menu.QuitGame());
        // The seed box is the only InputField in the menu, and it is the one the program's type
        // command fills.
        Make<InputField, OptionsMenu>("SeedInput");
    }

    /// <summary>
    /// The name is all a terrain tile carries. The program's Ground table and the tests compare
    /// against it.
    /// </summary>
    static TileBase Terrain(string name)
    {
        return new TileBase { name = name };
    }

    static void GameScene()
    {
        Make("Board", null, g =>
        {
            BoardController board = g.AddComponent<BoardController>();
            board.width = Width;
            board.height = Height;
            board.numBlobs = 10;
            board.spreadChance = 1f;
            board.spreadDecayRate = 0.9f;
        });
        Make("TileLayer", null, g =>
        {
            g.AddComponent<Tilemap>();
            TileController tiles = g.AddComponent<TileController>();
            tiles.WaterTile = Terrain("water");
            tiles.GrassTile = Terrain("grass");
            tiles.EarthTile = Terrain("earth");
            tiles.SandTile = Terrain("sand");
            tiles.MarshTile = Terrain("marsh");
            tiles.SnowTile = Terrain("snow");
            tiles.ForestTile = Terrain("forest");
            tiles.ShallowsTile = Terrain("shallows");
            tiles.StoneTile = Terrain("stone");
        });
        Make("FogLayer", null, g =>
        {
            g.AddComponent<Tilemap>();
            FogController fog = g.AddComponent<FogController>();
            fog.FogVisible = Terrain("FogVisible");
            fog.FogExplored = Terrain("FogExplored");
            fog.FogUnexplored = Terrain("FogUnexplored");
        });
        GameObject player = Make("Player", null, g =>
        {
            g.tag = "Player";
            // Integer division puts the player at (100, 100).
            g.transform.position = new Vector3(Width / 2, Height / 2, 0);
            g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Player" };
            PlayerController controller = g.AddComponent<PlayerController>();
            controller.startingHealth = 100;
            controller.startingHunger = 100;
            controller.baseAttackPower = 10;
        });
        Make("Controller", null, g =>
        {
            TurnController turns = g.AddComponent<TurnController>();
            turns.DayLength = 200;
            turns.VisionWavePeak = 14;
            turns.VisionWaveBase = 0;
            turns.MaxVision = 8.8;
            turns.MinVision = 2.5;
            turns.MorningColor = new Color(1f, 0.8f, 0.6f, 0.1f);
            turns.NoonColor = new Color(1f, 1f, 1f, 0f);
            turns.EveningColor = new Color(0.9f, 0.5f, 0.3f, 0.2f);
            turns.NightColor = new Color(0f, 0f, 0.2f, 0.6f);
        });
        Make("Main Camera", null, g =>
        {
            g.tag = "MainCamera";
            // The camera starts 50 units back on z, over the player. The program centres its map
            // on this position.
            g.transform.position = player.transform.position + new Vector3(0, 0, -50);
            g.AddComponent<Camera>();
            CameraController follow = g.AddComponent<CameraController>();
            follow.Player = player;
            follow.smoothTime = 0.03f;
        });
        Make<AudioSource, PlayMusic>("MusicPlayer");
        Make<TextMeshProUGUI, Announcements>("AnnouncementText");
        // An Image with no sprite, so the program's screen skips it.
        Make("LightCanvas", null, g => g.AddComponent<Image>());
        Make<TextMeshProUGUI, UIController>("StatusText");
        Make<TextMeshProUGUI, InventoryUIController>("InventoryText");
        Make("Inventory", null, g =>
        {
            Inventory inventory = g.AddComponent<Inventory>();
            // The panel is built and activated inside Inventory's setup, so it is live before the
            // Inventory itself. It has no parent.
            inventory.inventoryObject = Make("InventoryPanel", null, panel =>
            {
                GameObject[] slots = new GameObject[12];
                for (int i = 0; i < slots.Length; i++)
                {
                    // Slots 0 to 9 are Slot0 to Slot9, slot 10 is Weapon and slot 11 is Armor.
                    // Their handlers are buttonPress0 to buttonPress9, buttonPressWeapon and
                    // buttonPressArmor.
                    string name = i < 10 ? "Slot" + i : i == 10 ? "Weapon" : "Armor";
                    string press = "buttonPress" + (i < 10 ? i.ToString() : name);
                    // Binds the named instance method of inventory as the click action.
                    // CreateDelegate throws if the method is missing or doesn't match
                    // UnityAction's shape of no arguments and no return value.
                    slots[i] = Button(name, panel.transform, "", (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), inventory, press));
                    // Each slot's second child holds the Image whose sprite the screen prints
                    // under the slot's name.
                    Make(name + "Image", slots[i].transform, image => image.AddComponent<Image>());
                }
                inventory.inventory0 = slots[0];
                inventory.inventory1 = slots[1];
                inventory.inventory2 = slots[2];
                inventory.inventory3 = slots[3];
                inventory.inventory4 = slots[4];
                inventory.inventory5 = slots[5];
                inventory.inventory6 = slots[6];
                inventory.inventory7 = slots[7];
                inventory.inventory8 = slots[8];
                inventory.inventory9 = slots[9];
                inventory.inventoryWeapon = slots[10];
                inventory.inventoryArmor = slots[11];
            });
        });
        Make("CraftingMenu", null, g =>
        {
            CraftingMenu crafting = g.AddComponent<CraftingMenu>();
            // The Title shows "Crafting". The tests use its presence to tell whether the menu is
            // open.
            crafting.Title = Make("Title", null, t => t.AddComponent<TextMeshProUGUI>().text = "Crafting");
            for (int i = 0; i < 20; i++)
            {
                // Twenty recipe buttons sit at the scene root, each bound to the menu's
                // buttonPress<i>.
                GameObject button = Button("RecipeButton" + i, null, "", (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), crafting, "buttonPress" + i));
                // Stored by reflection into the public field RecipeButton<i>, so the menu class
                // needs fields RecipeButton0 to RecipeButton19.
                typeof(CraftingMenu).GetField("RecipeButton" + i).SetValue(crafting, button);
            }
        });
        Make("Cursor", null, g =>
        {
            g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Cursor" };
            g.AddComponent<mouseFollow>();
        });
        // The left side is evaluated first, so InventoryButton is added before the Button it gets
        // in b. Both go on the same object.
        Make("InventoryButton", null, g => g.AddComponent<InventoryButton>().b = g.AddComponent<Button>());
    }
}
