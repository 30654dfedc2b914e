/*
 * Pairs a visibility string with a sprite loaded from Resources: explored and unexplored load
 * their fog sprites, and visible clears the sprite. An unknown string is logged and still stored,
 * while the previous sprite stays.
 */
using UnityEngine;

public class FogTile
{
    public Sprite sprite;
    public string visibility; //either "explored", "unexplored" or "visible".

    public FogTile() {

    }

    public void SetVisibilty(string s) {
        visibility = s;
        if (s == "explored") {
            sprite = Resources.Load<Sprite>("Sprites/TileSprites/FogExplored");
        }
        else if (s == "unexplored") {
            sprite = Resources.Load<Sprite>("Sprites/TileSprites/FogUnexplored");
        }
        else if (s == "visible") {
            sprite = null;
        }
        else {
            Debug.Log("ERROR: wrong string s passed. s: " + s);
        }
    }
}
