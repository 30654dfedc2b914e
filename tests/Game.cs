using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the scenes that play/ builds, as the program does: a command is a frame with its input and one without.
static class Game
{
    /// <summary>
    /// Each access looks the object up by name again, so after Load the helpers follow the newly
    /// built scene.
    /// </summary>
    public static BoardController Map { get { return GameObject.Find("Board").GetComponent<BoardController>(); } }
    public static PlayerController Player { get { return GameObject.Find("Player").GetComponent<PlayerController>(); } }
    /// <summary>
    /// The casts truncate, which holds only while the player stands on whole-number coordinates, as
    /// Spawn and Clearing place things.
    /// </summary>
    public static Vector2Int At { get { return new Vector2Int((int)Player.transform.position.x, (int)Player.transform.position.y); } }
    public static Tile Here { get { return Map.GetTile(At.x, At.y); } }

    // The last announcement line.
    public static string Said { get { return GameObject.Find("AnnouncementText").GetComponent<TextMeshProUGUI>().text.Split('\n').Last(); } }

    public static void Load(int scene, string seed = "island")
    {
        Scenes.Register();
        PlayerPrefs.SetString("Seed", seed);
        // Only the game scene gets frames here. Menu tests step frames themselves after Play.
        Host.LoadScene(scene);
        if (scene == 1) Frames(2);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.RunFrame();
    }

    public static void Key(string key)
    {
        // The press is read in the first frame. The second frame runs without it, so one call is
        // one command and not a held key.
        Host.Press(key);
        Frames(2);
    }

    public static void Click(string button)
    {
        // The button name is the failure message, so a missing button is named instead of failing
        // with a null reference.
        Assert.True(GameObject.Find(button) != null, button);
        GameObject.Find(button).GetComponent<Button>().onClick.Invoke();
        Frames(2);
    }

    public static void Mouse(int button, int x, int y)
    {
        Host.Mouse(button, x, y);
        Frames(2);
    }

    public static GameObject Spawn(string prefab, int x, int y)
    {
        GameObject g = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + prefab));
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    // Picks the item up from the player's tile, as g does.
    public static void Give(string item)
    {
        Spawn("Items/" + item, At.x, At.y);
        Key("g");
    }

    // Moves the player to the nearest cell whose 7x7 square is open land with nothing on it.
    public static Vector2Int Clearing()
    {
        Vector2Int from = At;
        // The bounds keep the whole 7x7 square one cell inside the map. For example, with Width
        // 100, x runs 4..95, so the square spans 1..98.
        Vector2Int spot = Enumerable.Range(0, Scenes.Width * Scenes.Height)
            .Select(i => new Vector2Int(i % Scenes.Width, i / Scenes.Width))
            .Where(c => c.x > 3 && c.y > 3 && c.x < Scenes.Width - 4 && c.y < Scenes.Height - 4)
            .OrderBy(c => System.Math.Abs(c.x - from.x) + System.Math.Abs(c.y - from.y))
            .First(c => Enumerable.Range(0, 49).Select(i => Map.GetTile(c.x + i % 7 - 3, c.y + i / 7 - 3)).All(Open));
        // The old tile is emptied first, or it would still hold the player after the transform
        // moves.
        Here.clearUnitLayer();
        Player.transform.position = new Vector3(spot.x, spot.y, 0);
        // The wait lets the game register the player on its new tile.
        Key("space");
        return spot;
    }

    static bool Open(Tile t)
    {
        // The player's own unit counts as open, so the starting tile can qualify.
        return t.walkable && t.terrainType != "shallows" && t.plantLayer == null && (t.unitLayer == null || t.unitLayer.GetComponent<PlayerController>()) && t.itemLayer.Count == 0 && t.corpseLayer.Count == 0;
    }
}
