/*
 * Wraps the Tilemap on the fog layer and holds the three fog assets that BoardController.DrawFog
 * chooses by visibility and hands back to SetTile. Start caches the Tilemap and clears it, so cell
 * writes only work after Start; the colour methods tint one cell, and white restores its normal
 * look.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class FogController : MonoBehaviour
{
    private TileBase[] tileArray;
    private Tilemap tilemap;
    public TileBase FogVisible;
    public TileBase FogUnexplored;
    public TileBase FogExplored;
    public GameObject player;

    void Start() {
        player = GameObject.Find("Player");

        tilemap = GetComponent<Tilemap>();
        ClearTiles();
    }

    void Update() {

    }

    // Set tile at x,y to t (t is a sprite tile)
    public void SetTile(int x, int y, TileBase t) {
        tilemap.SetTile(new Vector3Int(x, y, 0), t);
    }

    // Get tile from tilemap at x, y.
    public TileBase GetTile(int x, int y) {
        return tilemap.GetTile(new Vector3Int(x, y, 0));
    }

    public void SetTileColor(int x, int y, Color c) {
        tilemap.SetColor(new Vector3Int(x, y, 0), c);
    }

    public void ResetTileColor(int x, int y) {
        tilemap.SetColor(new Vector3Int(x, y, 0), Color.white);
    }

    private void ClearTiles() {
        tilemap.ClearAllTiles();
    }
}
