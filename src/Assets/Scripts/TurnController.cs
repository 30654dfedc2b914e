/*
 * Drives the game loop. Every frame it re-registers the player, creatures, items, corpses and
 * plants into their board tiles, then runs the current turn. On turn 0 it hands control to the
 * player's TakeTurn. On turn 1 it advances the day clock, updates light colour and vision radius,
 * lets corpses, creatures and plants act, hides whatever lies off the player's visible tiles,
 * checks for deaths and returns to turn 0. Start derives the day's key times from DayLength.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TurnController : MonoBehaviour
{
    // 0 is player, 1 is others
    public int turn;
    /// <summary>
    /// TimeOfDay runs from 0 to DayLength-1 and wraps. DayLength must be nonzero, because it is
    /// used as a divisor and as a modulus.
    /// </summary>
    public int TimeOfDay;
    public int DayLength;

    /// <summary>
    /// The vision radius follows a sine wave between VisionWaveBase and VisionWavePeak and is then
    /// clamped to MinVision..MaxVision.
    /// </summary>
    public double VisionWavePeak;
    public double VisionWaveBase;
    public double MaxVision;
    public double MinVision;

    private GameObject player;
    private GameObject lightCanvas;
    public GameObject[] creatures;
    public GameObject[] items;
    public GameObject[] corpses;
    public GameObject[] plants;

    public GameObject board;
    public GameObject announcementText;

    /// <summary>
    /// firstFrame stays true until the player first stands on a non-water tile. tileClearSwitch
    /// requests a one-time wipe of tile layers on the next Update.
    /// </summary>
    public bool firstFrame = true;
    public bool tileClearSwitch;
    public bool secondFrame;

    // Lighting stuff
    public Color NoonColor;
    public Color EveningColor;
    public Color NightColor;
    public Color MorningColor;

    public float MorningTime;
    public float NoonTime;
    public float EveningTime;
    public float NightTime;

    public Color c;

    private void Start()
    {
        MorningTime = 0;
        // These are the quarter marks of the day: with DayLength 100 they are morning 0, noon 25,
        // evening 50 and night 75.
        NoonTime = (float)DayLength / 4;
        EveningTime = (float)DayLength / 2;
        NightTime = (float)DayLength * 3/4;

        turn = 0;
        board = GameObject.Find("Board");
        player = GameObject.Find("Player");
        lightCanvas = GameObject.Find("LightCanvas");
        creatures = GameObject.FindGameObjectsWithTag("Creature");
        corpses = GameObject.FindGameObjectsWithTag("Corpse");
        announcementText = GameObject.Find("AnnouncementText");

        // The day starts at noon, which is also the sine wave's peak, so vision starts at its
        // widest.
        TimeOfDay = (int)NoonTime;
        SetLightColor();
    }

    // Update is called once per frame
    void Update()
    {
        // The initial vision setup and exploring wait until the player's tile is not water; until
        // then this block is retried every frame.
        if(firstFrame && board.GetComponent<BoardController>().GetTile((int)player.transform.position.x, (int)player.transform.position.y).terrainType != "water")
        {
            SetVisionRadiusSmooth();
            player.GetComponent<PlayerController>().ExploreVisibleTiles();
            firstFrame = false;
            secondFrame = true;
        }

        if (tileClearSwitch)
        {
            clearAllTiles();
            tileClearSwitch = false;
        }
        
        // The player is written into its tile every frame, so occupancy checks during the player's
        // turn find it.
        board.GetComponent<BoardController>().GetTile((int)player.transform.position.x, (int)player.transform.position.y).unitLayer = player;
        
        // Each refresh re-fetches the tagged objects and writes them into their tiles. Items and
        // corpses are appended to per-tile lists, while creatures and plants overwrite a single
        // slot.
        RefreshCreatureList();

        RefreshItemList();

        RefreshCorpseList();

        RefreshPlantList();

        TurnChecker();
    }

    private void TurnChecker()
    {
        // Player's turn
        if(turn == 0)
        {
            player.GetComponent<PlayerController>().TakeTurn();
        }
        // Other turns
        else if(turn == 1)
        {
            // increment time 
            TimeOfDay++;
            // Wraps the clock: with DayLength 100, the value 99 advances to 100 and becomes 0.
            TimeOfDay %= DayLength;

            SetLightColor();
            SetVisionRadiusSmooth();

            // explore tiles again
            player.GetComponent<PlayerController>().ExploreVisibleTiles();
            player.GetComponent<PlayerController>().EndOfTurnEffects();
            // Re-registers the player after its end-of-turn effects, so its tile is set before the
            // creatures act.
            board.GetComponent<BoardController>().GetTile((int)player.transform.position.x, (int)player.transform.position.y).unitLayer = player;

            // turn corpses
            foreach (GameObject o in corpses)
            {
                o.GetComponent<CorpseSetter>().selfCorpse.Decay();
                // Each sprite is hidden first and re-enabled only on a tile in the player's
                // visibleTiles, so anything out of sight disappears.
                o.GetComponent<SpriteRenderer>().enabled = false;
                Vector3 pos = o.transform.position;
                if (player.GetComponent<PlayerController>().visibleTiles.Contains(board.GetComponent<BoardController>().GetTile((int)pos.x, (int)pos.y)))
                {
                    o.GetComponent<SpriteRenderer>().enabled = true;
                }
            }

            // turn items
            foreach (GameObject o in items)
            {
                o.GetComponent<SpriteRenderer>().enabled = false;
                Vector3 pos = o.transform.position;
                if (player.GetComponent<PlayerController>().visibleTiles.Contains(board.GetComponent<BoardController>().GetTile((int)pos.x, (int)pos.y)))
                {
                    o.GetComponent<SpriteRenderer>().enabled = true;
                }
            }

            // check for dead creatures
            foreach(GameObject g in creatures)
            {
                // Deaths are handled before any creature acts. Unity's Destroy takes effect after
                // the current frame, so a creature that dies here still runs its TakeTurn in the
                // loop below.
                CheckForDeadCreature(g);
            }
            // turn creatures
            foreach (GameObject g in creatures)
            {
                g.GetComponent<CreatureBehavior>().selfCreature.TakeTurn();

                // Marks the creature's new tile; Move already cleared the tile it left.
                board.GetComponent<BoardController>().GetTile((int)g.transform.position.x, (int)g.transform.position.y).unitLayer = g;
                g.GetComponent<SpriteRenderer>().enabled = false;
                Vector3 pos = g.transform.position;
                if (player.GetComponent<PlayerController>().visibleTiles.Contains(board.GetComponent<BoardController>().GetTile((int)pos.x, (int)pos.y)))
                {
                    g.GetComponent<SpriteRenderer>().enabled = true;
                }
            }

            // turn plants
            foreach(GameObject o in plants)
            {
                o.GetComponent<PlantSetter>().selfPlant.TakeTurn();
                // Writes each plant back into its tile's plant layer after it acts.
                board.GetComponent<BoardController>().GetTile((int)o.transform.position.x, (int)o.transform.position.y).plantLayer = o;
            }

            // Player death is checked only after everyone has acted, so damage dealt this turn
            // counts.
            CheckForDeadPlayer();

            turn = 0;
        }
    }

    public void SetVisionRadiusSmooth()
    {
        // Graph is a sin wave
        double val;
        // The wave has amplitude (peak - base)/2 around the midpoint (peak + base)/2, with one
        // full period per DayLength. With peak 10, base 4 and DayLength 100, TimeOfDay 25 gives
        // 3·sin(π/2) + 7 = 10, and TimeOfDay 75 gives 3·(-1) + 7 = 4.
        val = (((VisionWavePeak - VisionWaveBase) / 2) * Math.Sin(((double)TimeOfDay / DayLength) * 2 * Math.PI)) + ((VisionWavePeak + VisionWaveBase) / 2);

        if (val > MaxVision)
        {
            val = MaxVision;
        }

        if (val < MinVision)
        {
            val = MinVision;
        }

        player.GetComponent<PlayerController>().VisionRadius = (float)val;
  
    }

    public void SetLightColor()
    {
        // Blends between neighbouring key colours by the fraction of the current quarter that has
        // passed. With DayLength 100, TimeOfDay 60 gives Lerp(EveningColor, NightColor, (60-50)/25
        // = 0.4). A time that matches no range leaves c at its previous value.
        if(TimeOfDay >= 0 && TimeOfDay < NoonTime)
        {
            c = Color.Lerp(MorningColor, NoonColor, TimeOfDay / NoonTime);
        } else if(TimeOfDay >= NoonTime && TimeOfDay <= EveningTime)
        {
            c = Color.Lerp(NoonColor, EveningColor, (TimeOfDay - NoonTime) / (EveningTime - NoonTime));
        } else if(TimeOfDay >= EveningTime && TimeOfDay < NightTime)
        {
            c = Color.Lerp(EveningColor, NightColor, (TimeOfDay - EveningTime) / (NightTime - EveningTime));
        } else if(TimeOfDay >= NightTime && TimeOfDay <= DayLength)
        {
            c = Color.Lerp(NightColor, MorningColor, (TimeOfDay - NightTime) / (DayLength - NightTime));
        }
        
        lightCanvas.GetComponent<Image>().color = c;
        Debug.Log("color rbga: (" + c.r + ", " + c.b + ", " + c.g + ", " + c.a + ")");
    }

    public void clearAllTiles()
    {
        Tile[,] tiles = board.GetComponent<BoardController>().tiles;
        // GetUpperBound returns the last valid index, hence the inclusive <= loops.
        int maxX = tiles.GetUpperBound(0);
        int maxY = tiles.GetUpperBound(1);
        for (int i = tiles.GetLowerBound(0); i <= maxX; i++)
        {
            for (int j = tiles.GetLowerBound(1); j <= maxY; j++)
            {
                Tile t = tiles[i, j];
                t.clearUnitLayer();
                t.clearItemLayer();
                t.clearCorpseLayer();
            }
        }
    }

    public void RefreshCreatureList()
    {
        creatures = GameObject.FindGameObjectsWithTag("Creature");
        
        foreach (GameObject g in creatures)
        {
            board.GetComponent<BoardController>().GetTile((int)g.transform.position.x, (int)g.transform.position.y).unitLayer = g;
        }
    }

    public void RefreshItemList()
    {
        items = GameObject.FindGameObjectsWithTag("Item");

        foreach (GameObject g in items)
        {
            board.GetComponent<BoardController>().GetTile((int)g.transform.position.x, (int)g.transform.position.y).itemLayer.Add(g);
        }
    }

    public void RefreshCorpseList()
    {
        corpses = GameObject.FindGameObjectsWithTag("Corpse");

        foreach (GameObject g in corpses)
        {
            board.GetComponent<BoardController>().GetTile((int)g.transform.position.x, (int)g.transform.position.y).corpseLayer.Add(g);
        }
    }

    public void RefreshPlantList()
    {
        plants = GameObject.FindGameObjectsWithTag("Plant");

        foreach (GameObject g in plants)
        {
            board.GetComponent<BoardController>().GetTile((int)g.transform.position.x, (int)g.transform.position.y).plantLayer = g;
        }
    }

    private void CheckForDeadCreature(GameObject creature)
    {
        // A creature at zero or negative health dies.
        if(creature.GetComponent<CreatureBehavior>().selfCreature.health <= 0)
        {
            creature.GetComponent<CreatureBehavior>().selfCreature.Die();
        }
    }

    private void CheckForDeadPlayer()
    {
        if(player.GetComponent<PlayerController>().selfCreature.health <= 0)
        {
            announcementText.GetComponent<Announcements>().AddAnnouncement("You have died...");
            Application.Quit();
        }
    }

    
}
