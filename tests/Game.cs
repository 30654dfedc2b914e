using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game scene that play/ builds, as the program does.
static class Game
{
    public static GameObject Board { get { return GameObject.Find("Board"); } }
    public static BoardController Map { get { return Board.GetComponent<BoardController>(); } }
    public static PlayerController Player { get { return GameObject.Find("Player").GetComponent<PlayerController>(); } }

    public static void Load(int scene, string seed = "island")
    {
        Scenes.Register();
        PlayerPrefs.SetString("Seed", seed);
        Host.LoadScene(scene);
        if (scene == 1) Frames(2);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.RunFrame();
    }

    // A command of play/: a frame with its input and one without.
    public static void Key(string key)
    {
        Host.Press(key);
        Frames(2);
    }
}
