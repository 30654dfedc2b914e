/*
 * Checks what the screen shows. This covers left-click descriptions, the status, inventory and
 * announcement texts, the slot icons and their toggle keys, and the music toggle. It also covers
 * the camera easing onto the player, the cursor following a right click, and the inventory
 * button's message written to standard error.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    static TextMeshProUGUI Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMeshProUGUI>();
    }

    [Fact]
    public void LeftClickDescribesWhatIsThere()
    {
        Game.Load(1);
        Vector2Int at = Game.Clearing();
        Game.Spawn("Units/Triceratops", at.x + 2, at.y);
        Game.Spawn("Items/Apple", at.x, at.y + 2);
        Game.Spawn("Plants/Grass", at.x - 2, at.y);
        Game.Mouse(0, at.x + 2, at.y);
        Assert.Equal("You see a triceratops. It has 250 health. It is calm.", Game.Said);
        Game.Mouse(0, at.x, at.y + 2);
        Assert.Equal("You see a apple. Juicy red delicious.", Game.Said);
        Game.Mouse(0, at.x - 2, at.y);
        Assert.Equal("You see a grass. The grass here is tall and dry.", Game.Said);
        Game.Mouse(0, at.x, at.y - 2);
        Assert.Equal("There's nothing there", Game.Said);
        // A cell off the map reports out of bounds. After q changes the mouse mode, so does a
        // click on the triceratops.
        Game.Mouse(0, -3, at.y);
        Assert.Equal("That's out of bounds.", Game.Said);
        Game.Key("q");
        Game.Mouse(0, at.x + 2, at.y);
        Assert.Equal("That's out of bounds.", Game.Said);
    }

    [Fact]
    public void TheHudShowsStatusInventoryAndAnnouncementsAndKeysToggleThem()
    {
        Game.Load(1);
        Game.Clearing();
        Game.Player.selfCreature.health = 90;
        Game.Give("Apple");
        // Health was set before the pickup, so the refreshed status shows 90 and the first slot
        // icon shows the apple.
        Assert.Equal("Health: 90\nHunger: " + Game.Player.selfCreature.hunger, Text("StatusText").text);
        Assert.Equal("Inventory: apple", Text("InventoryText").text);
        Assert.Equal("Apple", GameObject.Find("Slot0").transform.GetChild(1).gameObject.GetComponent<Image>().sprite.name);
        Assert.Null(GameObject.Find("Slot1").transform.GetChild(1).gameObject.GetComponent<Image>().sprite);
        Game.Key("g");
        Assert.EndsWith("\nThere's nothing on the ground.", Text("AnnouncementText").text);
        // i and l hide the inventory and announcement texts along with the slots. Pressing both
        // again brings everything back.
        Game.Key("i");
        Game.Key("l");
        Assert.False(Text("InventoryText").enabled || Text("AnnouncementText").enabled);
        Assert.Null(GameObject.Find("Slot0"));
        Game.Key("i");
        Game.Key("l");
        Assert.True(Text("InventoryText").enabled && Text("AnnouncementText").enabled);
        Assert.NotNull(GameObject.Find("Slot0"));
    }

    [Fact]
    public void MusicPlaysWithTheGameAndMToggles()
    {
        Game.Load(1);
        AudioSource music = GameObject.Find("MusicPlayer").GetComponent<AudioSource>();
        Assert.True(music.isPlaying && !music.mute);
        Game.Key("m");
        Assert.True(music.mute);
        Game.Key("m");
        Assert.False(music.mute);
    }

    [Fact]
    public void TheCameraAndCursorFollowAndTheInventoryButtonLogsItsClick()
    {
        Game.Load(1);
        Transform camera = Camera.main.transform;
        Game.Key("p");
        Vector3 target = Game.Player.transform.position;
        float gap = System.Math.Abs(camera.position.x - target.x) + System.Math.Abs(camera.position.y - target.y);
        // Right after p the camera lags the player. Sixty frames later it matches the player to
        // two decimals, at depth -50.
        Assert.True(gap > 0.5f);
        Game.Frames(60);
        Assert.Equal(target.x, camera.position.x, 2);
        Assert.Equal(target.y, camera.position.y, 2);
        Assert.Equal(-50, camera.position.z, 2);

        Game.Mouse(1, 7, 9);
        Assert.Equal(new[] { 7f, 9f }, new[] { GameObject.Find("Cursor").transform.position.x, GameObject.Find("Cursor").transform.position.y });

        // The click writes to standard error, so a StringWriter captures it. The finally block
        // restores the real stream even if the click fails.
        StringWriter log = new StringWriter();
        TextWriter error = System.Console.Error;
        System.Console.SetError(log);
        try
        {
            Game.Click("InventoryButton");
        }
        finally
        {
            System.Console.SetError(error);
        }
        Assert.Contains("You have clicked the button!", log.ToString());
    }
}
