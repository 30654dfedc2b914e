/*
 * Holds a list of board tiles together with a biome type string.
 */
using System.Collections.Generic;
using UnityEngine;


public class Biome : MonoBehaviour {
    public List<Tile> tiles;
    public string biomeType;

    public Biome(List<Tile> t, string s) {
        tiles = t;
        biomeType = s;
    }
}
