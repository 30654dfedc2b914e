using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class BoardTests
{
    [Fact]
    public void GenerateBoardDrawsEveryTileByItsTerrain()
    {
        Game.Load(1);
        TileController layer = GameObject.Find("TileLayer").GetComponent<TileController>();
        for (int x = 0; x < Scenes.Width; x++)
        {
            for (int y = 0; y < Scenes.Height; y++)
            {
                Assert.Equal(Game.Map.GetTile(x, y).terrainType, layer.GetTile(x, y).name);
            }
        }
    }
}
