// The host's loop: reads the commands of ../shared/JOBS.md from standard input, runs a frame with the
// command's input and one without (the world's turn), then prints a text screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Scene builders must be registered before any scene can load. Scene 0 is the main menu.
        Scenes.Register();
        Host.LoadScene(0);
        // The first screen is printed before any command is read.
        Console.Write(Screen());
        string line;
        // The loop stops at the end of input or once a frame has asked to quit.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // The line splits into at most two parts, the command word and the rest as its
            // argument. So "left 3 4" gives "left" and "3 4", and "click Play" gives "click" and
            // "Play".
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            // A rejected command has already printed the reason. No frame runs for it and no
            // screen is printed.
            if (!Apply(words[0], words.Length > 1 ? words[1] : "")) continue;
            Host.RunFrame();
            // The world's turn is skipped when the input frame asked to quit.
            if (!Host.QuitRequested) Host.RunFrame();
            Console.Write(Screen());
        }
    }

    /// <summary>
    /// Turns one command into input for the next frame and returns false only when the command
    /// can't be applied. An empty command returns true, so a blank line still runs both frames. Any
    /// other unknown word goes to Host.Press as a key.
    /// </summary>
    static bool Apply(string command, string argument)
    {
        if (command == "type")
        {
            // The first InputField among the scene objects gets the text. It is set directly, with
            // no change event.
            InputField field = Host.SceneObjects.Select(o => o.GetComponent<InputField>()).FirstOrDefault(f => f != null);
            if (field == null)
            {
                Console.WriteLine("No InputField in this scene.");
                return false;
            }
            field.text = argument;
        }
        else if (command == "click")
        {
            GameObject target = GameObject.Find(argument);
            Button button = target == null ? null : target.GetComponent<Button>();
            if (button == null)
            {
                Console.WriteLine("No active button named " + argument + ".");
                return false;
            }
            // Calls the button's listeners at once, before the frames run.
            button.onClick.Invoke();
        }
        else if (command == "left" || command == "right")
        {
            string[] point = argument.Split(' ');
            float x, y;
            // Needs two numbers. Any words after the second are ignored.
            if (point.Length < 2 || !float.TryParse(point[0], out x) || !float.TryParse(point[1], out y))
            {
                Console.WriteLine("Usage: " + command + " X Y.");
                return false;
            }
            // Mouse button 0 is left and 1 is right.
            Host.Mouse(command == "left" ? 0 : 1, x, y);
        }
        else if (command != "")
        {
            Host.Press(command);
        }
        return true;
    }

    /// <summary>
    /// Builds the text screen: the map when the game scene is loaded, then one line for each
    /// enabled non-empty text, each input field and each image with a sprite, in scene object
    /// order.
    /// </summary>
    static string Screen()
    {
        StringBuilder screen = new StringBuilder("----\n");
        if (GameObject.Find("TileLayer") != null) Map(screen, Camera.main.transform.position);
        foreach (GameObject o in Host.SceneObjects)
        {
            TextMeshProUGUI text = o.GetComponent<TextMeshProUGUI>();
            if (text != null && text.enabled && text.text != "")
            {
                // The announcement log shows only its last five lines. With seven lines, lines
                // three to seven are printed.
                string shown = o.name == "AnnouncementText" ? string.Join("\n", text.text.Trim('\n').Split('\n').Reverse().Take(5).Reverse()) : text.text;
                // Text with green 1 and red 0, such as Color.green on the selected crafting
                // recipe, is marked with "> ".
                screen.Append(text.color.g == 1 && text.color.r == 0 ? "> " : "").Append(shown).Append('\n');
            }
            InputField field = o.GetComponent<InputField>();
            if (field != null) screen.Append("Seed: [").Append(field.text).Append("]\n");
            Image image = o.GetComponent<Image>();
            // An image with a sprite is named by its parent object. An inventory slot's image
            // therefore prints as, for example, "Slot0: " followed by the sprite's name.
            if (image != null && image.sprite != null) screen.Append(o.transform.parent.gameObject.name).Append(": ").Append(image.sprite.name).Append('\n');
        }
        return screen.ToString();
    }

    // About 21x11 cells around the camera, as drawn: '@' the player, a shown creature, corpse, item or plant
    // by its initial, else the TileLayer's terrain, blank where the FogLayer is unexplored.
    static void Map(StringBuilder screen, Vector3 centre)
    {
        TileController terrain = GameObject.Find("TileLayer").GetComponent<TileController>();
        FogController fog = GameObject.Find("FogLayer").GetComponent<FogController>();
        // Objects rank by where their tag sits in this string: Player 0, Creature 6, Corpse 14,
        // Item 20, Plant 24. So a creature standing on an item's cell hides the item.
        string order = "PlayerCreatureCorpseItemPlant";
        // Positions are truncated to ints for the key. OrderBy is stable, so each cell's first
        // entry is its highest-ranked object.
        var shown = Host.SceneObjects.Where(o => order.Contains(o.tag) && o.GetComponent<SpriteRenderer>().enabled)
            .OrderBy(o => order.IndexOf(o.tag)).ToLookup(o => new Vector2Int((int)o.transform.position.x, (int)o.transform.position.y));
        // The window is 21 columns, from cx - 10 to cx + 10, and 11 rows, printed from cy + 5 down
        // to cy - 5 so that north is at the top.
        int cx = (int)Math.Round(centre.x), cy = (int)Math.Round(centre.y);
        screen.AppendFormat("x {0}..{1}, y {2}..{3}\n", cx - 10, cx + 10, cy - 5, cy + 5);
        for (int y = cy + 5; y >= cy - 5; y--)
        {
            for (int x = cx - 10; x <= cx + 10; x++)
            {
                GameObject o = shown[new Vector2Int(x, y)].FirstOrDefault();
                TileBase cover = fog.GetTile(x, y), ground = terrain.GetTile(x, y);
                // A creature prints its name's first letter as written, so a Microraptor clone
                // shows 'M'. Corpses, items and plants are lowercased. Every terrain tile name
                // must be a key of Ground, or the lookup throws.
                screen.Append(cover == null || cover.name == "FogUnexplored" || ground == null ? ' ' : o == null ? Ground[ground.name] : o.tag == "Player" ? '@' : o.tag == "Creature" ? o.name[0] : char.ToLower(o.name[0]));
            }
            screen.Append('\n');
        }
    }

    static readonly Dictionary<string, char> Ground = new Dictionary<string, char>
    {
        { "water", '~' }, { "shallows", '-' }, { "sand", '.' }, { "grass", ',' }, { "earth", ':' }, { "stone", '^' }, { "snow", '*' }, { "marsh", '&' }, { "forest", '!' }
    };
}
