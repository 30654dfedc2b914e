/*
 * Builds a seeded, randomly generated tile board and draws it onto two tilemaps, one for terrain
 * and one for fog. On the first Update, GenerateBoard fills the grid with earth and links
 * neighbors. It then raises and lowers elevation with many random blobs grown by exploreTiles,
 * maps elevation to terrain, and turns coastal water into shallows. Finally it draws the tiles,
 * spawns plants, items and units from prefabs, and marks everything unexplored under fog. Every
 * random choice comes from UnityEngine.Random seeded in Start, so the order of random draws across
 * these steps fixes the world for a given seed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class BoardController : MonoBehaviour {
    public GameObject player;
    /// <summary>
    /// Object named "TileLayer"; DrawTile fetches its TileController component on each call.
    /// </summary>
    public GameObject tc;
    /// <summary>
    /// Object named "FogLayer"; DrawFog writes through its FogController component.
    /// </summary>
    public GameObject fc;

    public int width;
    public int height;
    /// <summary>
    /// Indexed [x, y] with 0 &lt;= x &lt; width and 0 &lt;= y &lt; height; FillWithEarth fills
    /// every entry and BlobTerrain may swap entries for new Tile objects.
    /// </summary>
    public Tile[,] tiles;


    public string seedAsString;
    public int randomSeed;

    /// <summary>
    /// numBlobs and the two spread settings below are read only by NaiveBlobGeneration; the
    /// elevation passes pass their own literal chances and decay rates.
    /// </summary>
    public int numBlobs;
    public float spreadChance;
    public float spreadDecayRate;
    /// <summary>
    /// Scratch list shared between exploreTiles and its callers: BlobTerrain and BiomeIncrementBlob
    /// replace it with an empty list before each blob, and exploreTiles appends to it, so it must
    /// be non-null before exploreTiles runs.
    /// </summary>
    public List<Tile> exploredTiles;

    /// <summary>
    /// Makes Update generate the board exactly once.
    /// </summary>
    bool firstFrame = true;
    // Start is called before the first frame update
    void Start() {
        seedAsString = PlayerPrefs.GetString("Seed");
        // The seed is the hash of the stored string; an empty or missing "Seed" preference falls
        // back to a value derived from the time since startup.
        randomSeed = seedAsString.GetHashCode();
        if(seedAsString == "") {
            randomSeed = (int)(Time.time * 9999.0f);
        }
        // Seeding here, before any generation, makes every later UnityEngine.Random draw in this
        // class follow from randomSeed.
        UnityEngine.Random.InitState(randomSeed);
        tiles = new Tile[width, height];
        // tc and fc must be found here, because DrawTile and DrawFog use them without checks.
        player = GameObject.Find("Player");
        tc = GameObject.Find("TileLayer");
        fc = GameObject.Find("FogLayer");
    }

    // Update is called once per frame
    void Update() {
        // Generation waits for the first Update instead of running in Start because Unity runs
        // every Start before any Update. By then TileController and FogController have cached
        // their Tilemaps and cleared them, so the drawn board is not written to a missing tilemap
        // or wiped afterwards.
        if (firstFrame) {
            GenerateBoard();
            firstFrame = false;
        }
    }

    /// <summary>
    /// Pushes every tile's current terrainType to the terrain tilemap, so it must run only after
    /// terrain is final.
    /// </summary>
    private void DrawTiles() {
        for (int i = 0; i < width; i++) {
            for (int j = 0; j < height; j++) {
                DrawTile(i, j, tiles[i, j].terrainType);
            }
        }
    }

    private void InitializeVisibility() {
        for (int i = 0; i < width; i++) {
            for (int j = 0; j < height; j++) {
                // Resets every tile to "unexplored"; RefreshFogAllTiles has to follow for the fog
                // layer to show it.
                tiles[i, j].visibility = "unexplored";

            }
        }

    }

    private void RefreshFogAllTiles() {
        for (int i = 0; i < width; i++) {
            for (int j = 0; j < height; j++) {
                DrawFog(i, j, tiles[i, j].visibility);
            }
        }
    }

    /// <summary>
    /// Redraws one tile's fog from its current visibility, for callers that change visibility after
    /// generation.
    /// </summary>
    public void RefreshFogOnTile(Tile t) {
        DrawFog(t.position.x, t.position.y, t.visibility);
    }

    private void DrawTile(int x, int y, string t) {
        TileBase tb;

        // Terrain strings map one-to-one onto TileController assets; "marsh" and "forest" only
        // arise from NaiveBlobGeneration, since GenerateTerrainFromAttributes never sets them.
        if (t == "grass") {
            tb = tc.GetComponent<TileController>().GrassTile;
        }
        else if (t == "water") {
            tb = tc.GetComponent<TileController>().WaterTile;
        }
        else if (t == "earth") {
            tb = tc.GetComponent<TileController>().EarthTile;
        }
        else if (t == "sand") {
            tb = tc.GetComponent<TileController>().SandTile;
        }
        else if (t == "marsh") {
            tb = tc.GetComponent<TileController>().MarshTile;
        }
        else if(t == "snow") {
            tb = tc.GetComponent<TileController>().SnowTile;
        }
        else if(t == "forest") {
            tb = tc.GetComponent<TileController>().ForestTile;
        }
        else if(t == "shallows") {
            tb = tc.GetComponent<TileController>().ShallowsTile;
        }
        else if (t == "stone") {
            tb = tc.GetComponent<TileController>().StoneTile;
        }
        else {
            // An unrecognized terrain string is logged and drawn as grass, not left blank.
            tb = tc.GetComponent<TileController>().GrassTile;
            Debug.Log("Unknown Tile Found");
        }

        // Board indices are used directly as tilemap cells, so tile (x, y) lands in cell (x, y,
        // 0).
        tc.GetComponent<TileController>().SetTile(x, y, tb);

    }

    private void DrawFog(int x, int y, string t) {
        TileBase tb;

        // The three visibility states map one-to-one onto FogController's fog assets.
        if (t == "explored") {
            tb = fc.GetComponent<FogController>().FogExplored;
        }
        else if (t == "unexplored" ) {
            tb = fc.GetComponent<FogController>().FogUnexplored;
        }
        else if (t == "visible") {
            tb = fc.GetComponent<FogController>().FogVisible;
        }
        else {
            // An unrecognized visibility string is logged and drawn as explored fog.
            Debug.Log("ERROR: wrong string passed. t = " + t);
            tb = fc.GetComponent<FogController>().FogExplored;
        }

        fc.GetComponent<FogController>().SetTile(x, y, tb);

    }

    // Get tile from given X and Y.
    public Tile GetTile(int x, int y) {

        // Returns null both off the board and for unfilled cells, so callers such as SetNeighbors,
        // exploreTiles and the shallows pass test for null instead of checking bounds.
        if (x < 0 || y < 0 || x >= this.width || y >= this.height) {
            return null;
        }
        else if (tiles[x, y] == null) {
            return null;
        }

        return tiles[x, y];

    }


    /// <summary>
    /// Collects positions inside a Euclidean disk of radius r. The lower bound (int)-r truncates
    /// toward zero, and x &lt; r + 1 covers the positive side. For example, r = 1.5 runs x and y
    /// from -1 to 2, and x*x + y*y &lt;= 2.25 keeps the full 3x3 block but drops every offset of 2,
    /// giving 9 entries. Off-board positions are added as null, so the count does not shrink at
    /// edges.
    /// </summary>
    public List<Tile> GetTilesInRadius(int originX, int originY, float r) {
        List<Tile> result = new List<Tile>();
        for (int x = (int)-r; x < r + 1; x++) {
            for (int y = (int)-r; y < r + 1; y++) {
                if (x * x + y * y <= r*r) {
                    Tile t = GetTile(originX + x, originY + y);
                    result.Add(t);
                }
            }
        }
        return result;
    }

        public void GenerateBoard() {
        // A fresh array makes each call start from new earth tiles.
        tiles = new Tile[width, height];
        FillWithEarth();
        // SetNeighbors dereferences GetTile(x, y) without a null check, so every cell must already
        // be filled by FillWithEarth.
        SetNeighbors();

        // Every tile starts at elevation -20, so ground no blob reaches ends up as water once
        // GenerateTerrainFromAttributes runs.
        ModificationBlobsMedium();

        //Generate terrains from biome attributes
        GenerateTerrainFromAttributes();

        //Terrain modification from game logic
        TerrainModificationFromGameLogic();

        // Drawing and object spawning both read terrainType, so they must follow both terrain
        // passes.
        DrawTiles();

        AddGameObjectsToWorld();

        // Fog comes last, so every tile, including ones touched by the spawning pass, shows as
        // unexplored.
        InitializeVisibility();
        RefreshFogAllTiles();
    }

    /// <summary>
    /// Links each tile to its up to four orthogonal neighbors: corners get 2, other edge tiles 3,
    /// interior tiles 4. The lists hold references, so anything that later replaces array entries
    /// (as BlobTerrain does) leaves them pointing at the old objects. Calling this again appends
    /// duplicates.
    /// </summary>
    public void SetNeighbors() {
        for (int x = 0; x < width; x++){
            for (int y = 0; y < height; y++){
                Tile t = GetTile(x, y);
                if(GetTile(x+1, y) != null) {
                    t.neighbors.Add (GetTile(x + 1, y));
                }
                if(GetTile(x - 1, y) != null) {
                    t.neighbors.Add(GetTile(x - 1, y));
                }
                if(GetTile(x, y+1) != null) {
                    t.neighbors.Add(GetTile(x, y + 1));
                }
                if(GetTile(x, y -1) != null) {
                    t.neighbors.Add(GetTile(x, y - 1));
                }
            }
        }
    }

    public void ModificationBlobsLarge() {

        // A single wide blob adding 40 elevation with decay 0.99; GenerateBoard does not call it.
        for (int i = 0; i < 1; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.99f, "elevation", 40);
        }

    }

    /// <summary>
    /// Layers elevation blobs of different reach: 25 broad +30 rises, 18 long-reaching +10 swells,
    /// 1000 tiny +3 bumps and 1000 tiny -1 dips for roughness, then two steep +30 peaks and one -30
    /// basin. Increments add, so overlaps stack: a tile under one +30 rise and two +3 bumps reaches
    /// -20 + 30 + 6 = 16, which becomes grass.
    /// </summary>
    public void ModificationBlobsMedium() {
        for (int i = 0; i < 25; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            // With decay 0.98, a branch 30 calls deep still spreads with chance 0.98^30, about
            // 0.55, so these rises cover large areas.
            BiomeIncrementBlob(v, 1f, 0.98f, "elevation", 30);
        }

        for (int i = 0; i < 15; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.995f, "elevation", 10);
        }
        for (int i = 0; i < 3; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.998f, "elevation", 10);
        }

        for (int i = 0; i < 1000; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            // Decay 0.9 keeps these small: the chance falls to 0.9, then 0.81, then 0.73 along a
            // branch.
            BiomeIncrementBlob(v, 1f, 0.9f, "elevation", 3);
        }
        for (int i = 0; i < 1000; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.9f, "elevation", -1);
        }

        for (int i = 0; i < 2; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            // Decay 0.8 drops a branch five calls deep to about 0.33, giving tall but compact
            // peaks.
            BiomeIncrementBlob(v, 1f, 0.8f, "elevation", 30);
        }
        
        for (int i = 0; i < 1; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.8f, "elevation", -30);
        }
    }

    /// <summary>
    /// The same layering with 10 broad +30 rises and 5 broad -30 basins in place of the medium set;
    /// GenerateBoard does not call it.
    /// </summary>
    public void ModificationBlobsSmall() {
        for (int i = 0; i < 10; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.985f, "elevation", 30);
        }

        for (int i = 0; i < 5; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.985f, "elevation", -30);
        }

        for (int i = 0; i < 1000; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.9f, "elevation", 3);
        }
        for (int i = 0; i < 1000; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.9f, "elevation", -1);
        }

        for (int i = 0; i < 2; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.8f, "elevation", 30);
        }

        for (int i = 0; i < 1; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BiomeIncrementBlob(v, 1f, 0.8f, "elevation", -30);
        }
    }

    //Naively sets entire board to be earth.
    public void FillWithEarth() {
        // Every tile gets the Tile constructor's defaults (elevation -20, other attributes 50,
        // "unexplored"), and any existing tiles are replaced.
        for (int x = 0; x < width; x++) {
            for (int y = 0; y < height; y++) {
                tiles[x, y] = new Tile(x, y, "earth");
            }
        }
    }

    //Turns tiles on the board into blobs of a certain terrain.
    public void BlobTerrain(Vector2Int target, string terrain, float spreadChance, float spreadDecayRate) {
        // Each reached tile is replaced by a new Tile object, which resets its attributes to
        // defaults and empties its neighbor list, unlike BiomeIncrementBlob, which edits tiles in
        // place.
        exploredTiles = new List<Tile>();
        exploreTiles(target, spreadChance, spreadDecayRate);
        for(int i = 0; i < exploredTiles.Count; i ++) {
            tiles[exploredTiles[i].position.x, exploredTiles[i].position.y] = new Tile(exploredTiles[i].position.x, exploredTiles[i].position.y, terrain);
        }
    }
    /// <summary>
    /// Adds increment to one named attribute of each reached tile; exploreTiles lists each tile
    /// once, so no tile is bumped twice by one blob. An unrecognized parameter name logs once per
    /// reached tile and changes nothing.
    /// </summary>
    public void BiomeIncrementBlob(Vector2Int target, float spreadChance, float spreadDecayRate, string parameter, int increment) {
        exploredTiles = new List<Tile>();
        exploreTiles(target, spreadChance, spreadDecayRate);
        for (int i = 0; i < exploredTiles.Count; i++) {
            if(parameter == "rainfall"){
                tiles[exploredTiles[i].position.x, exploredTiles[i].position.y].rainfall += increment;
            }
            else if(parameter == "elevation") {
                tiles[exploredTiles[i].position.x, exploredTiles[i].position.y].elevation += increment;
            }
            else if (parameter == "temperature") {
                tiles[exploredTiles[i].position.x, exploredTiles[i].position.y].temperature += increment;
            }
            else if (parameter == "vegetation") {
                tiles[exploredTiles[i].position.x, exploredTiles[i].position.y].vegetation += increment;
            }
            else {
                Debug.Log("Wrong parameter.");
            }
        }
    }

    public void GenerateTerrainFromAttributes() {
        for (int x = 0; x < width; x++) {
            for (int y = 0; y < height; y++) {
                // Elevation bands are contiguous for integers: -1 and below water, 0-9 sand, 10-39
                // grass, 40-69 earth, 70-89 stone. For example, the default -20 gives water and 45
                // gives earth.
                if (tiles[x, y].elevation <= -1) {
                    tiles[x, y].setTerrainType("water");
                }
                else if (tiles[x, y].elevation >= 0 && tiles[x, y].elevation <= 9) {
                    tiles[x, y].setTerrainType("sand");
                }
                else if (tiles[x, y].elevation >= 10 && tiles[x, y].elevation <= 39) {
                    tiles[x, y].setTerrainType("grass");
                }
                else if (tiles[x, y].elevation >= 40 && tiles[x, y].elevation <= 69) {
                    tiles[x, y].setTerrainType("earth");
                }
                else if (tiles[x, y].elevation >= 70 && tiles[x, y].elevation <= 89) {
                    tiles[x, y].setTerrainType("stone");
                }
                else  {
                    tiles[x, y].setTerrainType("snow");
                }
            }

        }
    }

    /// <summary>
    /// A water tile becomes shallows if any of its eight neighbors is neither water nor shallows,
    /// meaning it touches land. Tiles change in place during the scan, and shallows neighbors do
    /// not count as land, so the change never spreads outward and only water directly touching land
    /// converts. Off-board neighbors are null and skipped, so the board edge alone never makes
    /// shallows.
    /// </summary>
    public void TerrainModificationFromGameLogic() {
        //This is Naive Modification.
        for (int x = 0; x < width; x++) {
            for (int y = 0; y < height; y++) {
                if (tiles[x, y].terrainType == "water") {
                    if (GetTile(x - 1, y) != null && GetTile(x-1, y).terrainType != "water" && GetTile(x - 1, y).terrainType != "shallows") {
                        tiles[x, y].setTerrainType("shallows");
                    }
                    if (GetTile(x + 1, y) != null && GetTile(x + 1, y).terrainType != "water" && GetTile(x + 1, y).terrainType != "shallows") {
                        tiles[x, y].setTerrainType("shallows");
                    }
                    if (GetTile(x, y - 1) != null && GetTile(x , y-1).terrainType != "water" && GetTile(x, y - 1).terrainType != "shallows") {
                        tiles[x, y].setTerrainType("shallows");
                    }
                    if (GetTile(x, y + 1) != null && GetTile(x , y+1).terrainType != "water" && GetTile(x, y + 1).terrainType != "shallows") {
                        tiles[x, y].setTerrainType("shallows");
                    }
                    if (GetTile(x - 1, y-1) != null && GetTile(x - 1, y-1).terrainType != "water" && GetTile(x - 1, y-1).terrainType != "shallows") {
                        tiles[x, y].setTerrainType("shallows");
                    }
                    if (GetTile(x + 1, y-1) != null && GetTile(x + 1, y-1).terrainType != "water" && GetTile(x + 1, y - 1).terrainType != "shallows") {
                        tiles[x, y].setTerrainType("shallows");
                    }
                    if (GetTile(x - 1, y+1) != null && GetTile(x - 1, y + 1).terrainType != "water" && GetTile(x - 1, y + 1).terrainType != "shallows") {
                        tiles[x, y].setTerrainType("shallows");
                    }
                    if (GetTile(x + 1, y+1) != null && GetTile(x + 1, y + 1).terrainType != "water" && GetTile(x + 1, y + 1).terrainType != "shallows") {
                        tiles[x, y].setTerrainType("shallows");
                    }
                }
            }
        }
    }

    //If there is a plant that has passable == false, is not passable. Otherwise, passable.
    public bool isPassable(Tile t) {
        // Only the plant layer is consulted: a tile without a plant is passable whatever its
        // terrain, water included.
        if (t.plantLayer != null && !t.plantLayer.GetComponent<PlantSetter>().selfPlant.passable) {
            return false;
        }
        return true;
    }

    public void AddGameObjectsToWorld() {
        //Plants
        for (int x = 0; x < width; x++) {
            for (int y = 0; y < height; y++) {

                // One shared roll picks at most one plant per grass tile through cumulative
                // thresholds: below 0.3 grass (30%), 0.3-0.5 pinetree (20%), 0.5-0.53 bush (3%),
                // 0.53-0.535 berry bush (0.5%), otherwise none. Moving one threshold changes the
                // share of the next plant.
                float f = UnityEngine.Random.value;

                if (tiles[x,y].terrainType == "grass" && f < 0.3f) {
                    var plantGrass = (GameObject)Instantiate(Resources.Load("Prefabs/Plants/Grass"));
                    plantGrass.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }
                else if (tiles[x, y].terrainType == "grass" && f < 0.5f) {
                    var plantPinetree = (GameObject)Instantiate(Resources.Load("Prefabs/Plants/Pinetree"));
                    plantPinetree.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }
                else if (tiles[x, y].terrainType == "grass" && f < 0.53f) {
                    var plantBush = (GameObject)Instantiate(Resources.Load("Prefabs/Plants/Bush"));
                    plantBush.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }
                else if (tiles[x, y].terrainType == "grass" && f < 0.535f) {
                    var plantBerryBush = (GameObject)Instantiate(Resources.Load("Prefabs/Plants/BerryBush"));
                    plantBerryBush.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }

                //Items
                if (tiles[x,y].terrainType == "grass" &&  UnityEngine.Random.value < 0.02f && isPassable(tiles[x,y])) {
                    var item_apple = (GameObject)Instantiate(Resources.Load("Prefabs/Items/Apple"));
                    item_apple.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }

                //Items
                if (tiles[x, y].terrainType == "grass" && UnityEngine.Random.value < 0.01f && isPassable(tiles[x, y])) {
                    var item_log = (GameObject)Instantiate(Resources.Load("Prefabs/Items/Log"));
                    item_log.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }

                //Items
                if (tiles[x, y].terrainType == "grass" && UnityEngine.Random.value < 0.005f && isPassable(tiles[x, y])) {
                    var plantfiber = (GameObject)Instantiate(Resources.Load("Prefabs/Items/PlantFiber"));
                    plantfiber.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }

                //Items
                if (tiles[x, y].terrainType == "grass" && UnityEngine.Random.value < 0.005f && isPassable(tiles[x, y])) {
                    var stick = (GameObject)Instantiate(Resources.Load("Prefabs/Items/Stick"));
                    stick.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }

                //Items
                if (tiles[x,y].terrainType == "stone" || tiles[x, y].terrainType == "sand") {
                    if (UnityEngine.Random.value < 0.01f && isPassable(tiles[x, y])) {
                        var item_stone = (GameObject)Instantiate(Resources.Load("Prefabs/Items/Stone"));
                        item_stone.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                    }
                }

                //Units
                if (tiles[x, y].terrainType == "grass" && UnityEngine.Random.value < 0.0025f && isPassable(tiles[x, y])) {
                    var unit_trike = (GameObject)Instantiate(Resources.Load("Prefabs/Units/Triceratops"));
                    unit_trike.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }

                //Units

                if (tiles[x,y].terrainType == "sand" && UnityEngine.Random.value < 0.005f){
                    var unit_microraptor = (GameObject)Instantiate(Resources.Load("Prefabs/Units/Microraptor"));
                    unit_microraptor.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }

                //Units
                if (tiles[x, y].terrainType == "stone" && UnityEngine.Random.value < 0.003f && isPassable(tiles[x, y])) {
                    var unit_allosaurus = (GameObject)Instantiate(Resources.Load("Prefabs/Units/Allosaurus"));
                    unit_allosaurus.GetComponent<Transform>().position = new Vector3(x, y, 0.0f);
                }
            }
        }
    }

    //Collects tiles spreading out from target, with a chance that decays at each step.
    public void exploreTiles(Vector2Int target, float spreadChance, float spreadDecayRate) {
        // Recursive depth-first spread. Each call records its target, then tries left, right, down
        // and up in that order. A neighbor is entered when it is on the board, a roll Random.value
        // <= spreadChance succeeds, and it is not already recorded; the recursive call gets
        // spreadChance * spreadDecayRate. With spreadChance 1 the start tile always reaches every
        // in-board neighbor, and a branch n calls deep continues with chance decay^n, e.g. 0.6^3 =
        // 0.216.
        Tile t = GetTile(target.x, target.y);
        exploredTiles.Add(t);
        // Try exploring neighbors with a certain probability.
        if (GetTile(target.x - 1, target.y) != null && UnityEngine.Random.value <= spreadChance && !(exploredTiles.Contains(GetTile(target.x - 1, target.y)))) {
            exploreTiles(new Vector2Int(target.x - 1, target.y), spreadChance * spreadDecayRate, spreadDecayRate);
        }
        if (GetTile(target.x + 1, target.y) != null && UnityEngine.Random.value <= spreadChance && !(exploredTiles.Contains(GetTile(target.x + 1, target.y)))) {
            exploreTiles(new Vector2Int(target.x + 1, target.y), spreadChance * spreadDecayRate, spreadDecayRate);
        }
        if (GetTile(target.x, target.y - 1) != null && UnityEngine.Random.value <= spreadChance && !(exploredTiles.Contains(GetTile(target.x, target.y - 1)))) {
            exploreTiles(new Vector2Int(target.x, target.y - 1), spreadChance * spreadDecayRate, spreadDecayRate);
        }
        if (GetTile(target.x, target.y + 1) != null && UnityEngine.Random.value <= spreadChance && !(exploredTiles.Contains(GetTile(target.x, target.y + 1)))) {
            exploreTiles(new Vector2Int(target.x, target.y + 1), spreadChance * spreadDecayRate, spreadDecayRate);
        }
    }

    //Generating Unit.
    public void generateUnits() {
        // Places five triceratops at (0,3) through (4,3), without consulting the board.
        for(int i = 0; i < 5; i++) {
            var unit_trike = (GameObject)Instantiate(Resources.Load("Prefabs/Units/Triceratops"));
            unit_trike.GetComponent<Transform>().position = new Vector3(i, 3, 0.0f);
        }
    }

    /// <summary>
    /// Paints whole terrain blobs in the order grass, sand, snow, marsh, forest, shallows, water,
    /// with numBlobs of each. Later passes overwrite earlier ones, so water wins every overlap.
    /// Only grass uses the configurable spread settings; the rest use chance 1 and decay 0.6, which
    /// covers the start tile and its neighbors, then spreads with 0.6, 0.36 and so on.
    /// GenerateBoard does not call it.
    /// </summary>
    public void NaiveBlobGeneration() {

        //Generate Grasslands.
        for (int i = 0; i < numBlobs; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BlobTerrain(v,"grass", spreadChance, spreadDecayRate);
        }

        //Generate Deserts.
        for (int i = 0; i < numBlobs; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BlobTerrain(v, "sand", 1f, 0.6f);
        }

        //Generate Ice span.
        for (int i = 0; i < numBlobs; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BlobTerrain(v, "snow", 1f, 0.6f);
        }

        //Generate Swamps.
        for (int i = 0; i < numBlobs; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BlobTerrain(v, "marsh", 1f, 0.6f);
        }

        //Generate Forests.
        for (int i = 0; i < numBlobs; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BlobTerrain(v, "forest", 1f, 0.6f);
        }

        //Generate Shallows.
        for (int i = 0; i < numBlobs; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BlobTerrain(v, "shallows", 1f, 0.6f);
        }

        //Generate Water.
        for (int i = 0; i < numBlobs; i++) {
            Vector2Int v = new Vector2Int((int)(UnityEngine.Random.value * width), (int)(UnityEngine.Random.value * height));
            BlobTerrain(v, "water", 1f, 0.6f);
        }
    }

}
