/*
 * Tests board generation in two ways: on the full game scene that Game.Load(1) builds, and on bare
 * boards from SmallBoard, where single BoardController steps are called by hand. The full scene
 * checks that the terrain and fog tile layers match the tile array and that the player starts on
 * land. The bare boards check elevation thresholds, shallows, walkability, radius lookups, the
 * blob and elevation steps, unit spawning, passability and fog sprites.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests
{
    /// <summary>
    /// Makes a board outside any scene. Its tile array is sized here and filled with earth by
    /// FillWithEarth, so single steps can be called one at a time.
    /// </summary>
    static BoardController SmallBoard(int width, int height)
    {
        BoardController board = new GameObject("SmallBoard").AddComponent<BoardController>();
        board.width = width;
        board.height = height;
        board.tiles = new Tile[width, height];
        board.FillWithEarth();
        return board;
    }

    [Fact]
    public void GenerateBoardDrawsTerrainAndFogSpawnsLifeAndStartsThePlayerOnLand()
    {
        Game.Load(1);
        TileController layer = GameObject.Find("TileLayer").GetComponent<TileController>();
        FogController fog = GameObject.Find("FogLayer").GetComponent<FogController>();
        for (int x = 0; x < Scenes.Width; x++)
        {
            for (int y = 0; y < Scenes.Height; y++)
            {
                Tile t = Game.Map.GetTile(x, y);
                Assert.Equal(t.terrainType, layer.GetTile(x, y).name);
                // Right after generation, each tile is either visible or unexplored, never
                // explored.
                Assert.Equal(t.visibility == "visible" ? "FogVisible" : "FogUnexplored", fog.GetTile(x, y).name);
            }
        }
        // Marsh and forest, which the tile layer has tiles for, do not appear on a freshly
        // generated board.
        Assert.Equal(new[] { "earth", "grass", "sand", "shallows", "snow", "stone", "water" }, Game.Map.tiles.Cast<Tile>().Select(t => t.terrainType).Distinct().OrderBy(s => s));
        foreach (string tag in new[] { "Plant", "Item", "Creature" }) Assert.NotEmpty(GameObject.FindGameObjectsWithTag(tag));
        Assert.NotEqual("water", Game.Here.terrainType);
        Assert.Equal("visible", Game.Here.visibility);
        // A tile's neighbours come in the order right, left, up, down: for (1, 1) that is (2, 1),
        // (0, 1), (1, 2), (1, 0).
        Assert.Equal(new[] { Game.Map.tiles[2, 1], Game.Map.tiles[0, 1], Game.Map.tiles[1, 2], Game.Map.tiles[1, 0] }, Game.Map.tiles[1, 1].neighbors);
    }

    [Fact]
    public void TerrainFollowsElevationAndWaterBesideLandBecomesShallows()
    {
        BoardController board = SmallBoard(10, 3);
        // From the expected terrain below: under 0 is water, 0-9 sand, 10-39 grass, 40-69 earth,
        // 70-89 stone, and 90 and up snow.
        int[] elevations = { -1, 0, 9, 10, 39, 40, 69, 70, 89, 90 };
        for (int x = 0; x < 10; x++) board.tiles[x, 0].elevation = elevations[x];
        board.GenerateTerrainFromAttributes();
        Assert.Equal(new[] { "water", "sand", "sand", "grass", "grass", "earth", "earth", "stone", "stone", "snow" }, Enumerable.Range(0, 10).Select(x => board.tiles[x, 0].terrainType));
        board.TerrainModificationFromGameLogic();
        // Water at (0, 0) next to the sand at (1, 0) becomes shallows.
        Assert.Equal("shallows", board.tiles[0, 0].terrainType);
        // The sides of (0, 1) touch only water, so land touching it diagonally, here the sand at
        // (1, 0), must count. Row 2 stays water, so shallows made in this pass do not spread any
        // further.
        Assert.All(Enumerable.Range(0, 10), x => Assert.Equal("shallows", board.tiles[x, 1].terrainType));
        Assert.All(Enumerable.Range(0, 10), x => Assert.Equal("water", board.tiles[x, 2].terrainType));
    }

    [Fact]
    public void OnlyWaterIsUnwalkableAndOnlyWaterAndShallowsAreSwimmable()
    {
        Tile t = new Tile(0, 0, "water");
        Assert.Equal(new[] { false, true }, new[] { t.walkable, t.swimmable });
        t.setTerrainType("shallows");
        Assert.Equal(new[] { true, true }, new[] { t.walkable, t.swimmable });
        t.setTerrainType("grass");
        Assert.Equal(new[] { true, false }, new[] { t.walkable, t.swimmable });
    }

    [Fact]
    public void GetTilesInRadiusTakesTheDiscAndNullsOffTheBoard()
    {
        BoardController board = SmallBoard(5, 5);
        // Radius 1 gives a plus shape of 5 tiles. Radius 1.5 also reaches the diagonals, at about
        // 1.41, which gives the 3x3 block of 9.
        Assert.Equal(5, board.GetTilesInRadius(2, 2, 1).Count(t => t != null));
        Assert.Equal(9, board.GetTilesInRadius(2, 2, 1.5f).Count(t => t != null));
        // (2, 4) at distance 2 is inside radius 2. (4, 4), at about 2.83, is not.
        Assert.Contains(board.tiles[2, 4], board.GetTilesInRadius(2, 2, 2));
        Assert.DoesNotContain(board.tiles[4, 4], board.GetTilesInRadius(2, 2, 2));
        // At a corner, cells off the board come back as null entries instead of being dropped:
        // radius 1 gives 3 tiles and 2 nulls.
        Assert.Equal(new[] { 3, 2 }, new[] { board.GetTilesInRadius(0, 0, 1).Count(t => t != null), board.GetTilesInRadius(0, 0, 1).Count(t => t == null) });
    }

    [Fact]
    public void BoardCallsBlobTerrainSpawnUnitsCheckPassingAndPickFogSprites()
    {
        Game.Load(1);
        BoardController board = SmallBoard(40, 40);
        board.numBlobs = 3;
        board.spreadChance = 1f;
        board.spreadDecayRate = 0.6f;
        board.NaiveBlobGeneration();
        // Three blobs on an all-earth board leave more than three distinct terrains.
        Assert.True(board.tiles.Cast<Tile>().Select(t => t.terrainType).Distinct().Count() > 3);
        board.BlobTerrain(new Vector2Int(20, 20), "marsh", 0f, 0.5f);
        // With these arguments, the blob's centre takes the blob's terrain.
        Assert.Equal("marsh", board.tiles[20, 20].terrainType);
        int before = board.tiles.Cast<Tile>().Sum(t => t.elevation);
        board.ModificationBlobsLarge();
        int large = board.tiles.Cast<Tile>().Sum(t => t.elevation);
        board.ModificationBlobsSmall();
        // Large blobs raise the total elevation, and small ones change it again.
        Assert.True(large > before && board.tiles.Cast<Tile>().Sum(t => t.elevation) != large);

        int creatures = GameObject.FindGameObjectsWithTag("Creature").Length;
        board.generateUnits();
        GameObject[] all = GameObject.FindGameObjectsWithTag("Creature");
        Assert.Equal(creatures + 5, all.Length);
        // All five new creatures are Triceratops, placed on row 3 with x below 5.
        Assert.Equal(5, all.Count(c => c.GetComponent<CreatureBehavior>().selfCreature is Triceratops && c.transform.position.y == 3 && c.transform.position.x < 5));

        Tile tile = board.tiles[1, 1];
        Assert.True(board.isPassable(tile));
        tile.plantLayer = Game.Spawn("Plants/Pinetree", 1, 1);
        // A pine tree on the plant layer blocks passage, while grass does not.
        Assert.False(board.isPassable(tile));
        tile.plantLayer = Game.Spawn("Plants/Grass", 1, 1);
        Assert.True(board.isPassable(tile));

        FogTile fog = new FogTile();
        fog.SetVisibilty("explored");
        Assert.Equal("FogExplored", fog.sprite.name);
        fog.SetVisibilty("unexplored");
        Assert.Equal("FogUnexplored", fog.sprite.name);
        fog.SetVisibilty("visible");
        // Visible fog has no sprite at all.
        Assert.Null(fog.sprite);
    }
}
