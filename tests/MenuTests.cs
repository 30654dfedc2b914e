/*
 * Checks the start menu scene. The seed typed there drives world generation, Play opens the game
 * scene, and Quit asks the host to end the program. World joins each tile's terrain initial in the
 * tiles array's order, so two maps can be compared as strings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static string World()
    {
        return string.Concat(Game.Map.tiles.Cast<Tile>().Select(t => t.terrainType[0]));
    }

    [Fact]
    public void TheMenuSeedBoxSeedsTheWorld()
    {
        Game.Load(0, "");
        GameObject.Find("SeedInput").GetComponent<InputField>().text = "abc";
        Game.Click("Play");
        Assert.Equal("abc", PlayerPrefs.GetString("Seed"));
        // Play only loads the scene, so two frames let the board build before it is read.
        Game.Frames(2);
        string first = World();
        Game.Load(1, "abc");
        Assert.Equal(first, World());
        // The same world in every run: the seed's hash is stable on Mono.
        Assert.Equal(4999, first.Count(c => c == 'w'));
        // A different seed must give a different map.
        Game.Load(1, "xyz");
        Assert.NotEqual(first, World());
    }

    [Fact]
    public void PlayLoadsTheGameSceneAndQuitEndsTheProgram()
    {
        Game.Load(0);
        Game.Click("Play");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.Find("Board"));
        Assert.Null(GameObject.Find("Play"));
        Game.Load(0);
        Game.Click("Quit");
        Assert.True(Host.QuitRequested);
    }
}
