/*
 * Holds the shared state and turn logic for board creatures, and for the player through its
 * selfCreature. Movement goes through Move: it checks the destination on the Board's
 * BoardController, vacates the old tile and shifts the transform, or attacks when the tile holds a
 * unit. Subclasses override TakeTurn and build on MoveRandom, MoveTowardsTile, DetectEnemies and
 * the FindLine/MoveAlongLine pair, which keep a path in line and lineIndex across turns. Tile
 * coordinates come from truncating the transform position to int.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Creature
{
    public GameObject selfObject;
    public GameObject board;
    public GameObject controller;
    public GameObject player;
    public int health;
    public int attackPower;
    public int armorValue;
    public int hunger;
    public int threatRange;
    public int alertFactor;
    public string name;
    /// <summary>
    /// Behaviour mode, held as a plain string such as "calm" and read by the subclass TakeTurn
    /// overrides. A value that matches no branch leaves the creature idle.
    /// </summary>
    public string state;
    public Creature target;

    public string corpsePrefabName;

    /// <summary>
    /// Path of tiles built by FindLine and walked one entry per MoveAlongLine call. lineIndex is
    /// the entry last aimed at; 0 means the start tile.
    /// </summary>
    public List<Tile> line;
    public int lineIndex;

    public Creature(int x, int y, GameObject g)
    {
        player = GameObject.Find("Player");
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");
        selfObject = g;
        health = 100;
        hunger = 100;
        attackPower = 10;
        armorValue = 0;
        name = "creature";
        state = "calm";
        target = null;
        threatRange = 0;
        alertFactor = 0;
        corpsePrefabName = "Corpse";
    }

    public void Move (int x, int y)
    {
        // It's assumed that you take in x and y values around +/- 1

        int predictedXPos = (int) selfObject.transform.position.x + x;
        int predictedYPos = (int) selfObject.transform.position.y + y;

        // A step happens only onto an existing, passable, empty tile. The occupancy check below is
        // separate, so a step refused because of a unit becomes an attack.
        if(isMoveValid(predictedXPos, predictedYPos) && !isTileOccupied(predictedXPos, predictedYPos))
        {
            Vector2Int previousPos = new Vector2Int((int) selfObject.transform.position.x, (int) selfObject.transform.position.y);
            Tile prevTile = board.GetComponent<BoardController>().GetTile(previousPos.x, previousPos.y);
            // The old tile's unit layer is cleared here. The new tile is only marked when
            // TurnController re-registers units after the move.
            prevTile.clearUnitLayer();

            selfObject.transform.position += new Vector3Int(x, y, 0);
        }
        // After a successful step the new tile is still unmarked, so this attack fires only when
        // the step was refused because a unit stood there.
        if (isTileOccupied(predictedXPos, predictedYPos))
        {
            AttackTile(predictedXPos, predictedYPos);
        }
    }

    public bool isMoveValid(int x, int y)
    {
        // Wildly out of bounds check
        Tile checkTile = board.GetComponent<BoardController>().GetTile(x, y);
        
        if(checkTile == null)
        {
            return false;
        }

        // Plant check
        if (checkTile.plantLayer != null && !checkTile.plantLayer.GetComponent<PlantSetter>().selfPlant.passable)
        {
            return false;
        }

        // Check if walkable
        if (!checkTile.walkable)
        {
            return false;
        }
        
        return true;
    }

    public void Die()
    {
        Vector3 pos = selfObject.transform.position;
        // Loads "Prefabs/Corpses/" plus corpsePrefabName from Resources, for example
        // AllosaurusCorpse, and places the copy where the creature stood before destroying it.
        GameObject corpse = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Corpses/" + corpsePrefabName));
        corpse.transform.position = pos;
        GameObject.Destroy(selfObject);
    }

    public void AttackCreature(Creature target)
    {
        // Damage is attack minus the target's armor, with no floor. Attack 10 against armor 0
        // removes 10 health; if armor exceeds attack, the difference is added to the target's
        // health instead.
        int netAttackPower = 0;
        netAttackPower += attackPower;
        netAttackPower -= target.armorValue;
        target.health -= netAttackPower;
    }
    public void AttackTile(int x, int y)
    {
        Tile attackedTile = board.GetComponent<BoardController>().GetTile(x, y);

        // A creature's tile is resolved through CreatureBehavior and the player's tile through
        // PlayerController. Both carry a Creature in selfCreature.
        if (isTileOccupied(x, y))
        {
            // check if object in tile is a creature
            if (attackedTile.unitLayer.GetComponent<CreatureBehavior>() != null)
            {
                // do attack
                Creature targetCreature = attackedTile.unitLayer.GetComponent<CreatureBehavior>().selfCreature;
                AttackCreature(targetCreature);
            }

            // check if object in tile is player
            if (attackedTile.unitLayer.GetComponent<PlayerController>() != null)
            {
                Creature targetCreature = attackedTile.unitLayer.GetComponent<PlayerController>().selfCreature;
                AttackCreature(targetCreature);
            }
        }
    }

    public bool isTileOccupied(int x, int y)
    {
        // Wildly out of bounds check
        Tile checkTile = board.GetComponent<BoardController>().GetTile(x, y);

        // Off-board coordinates count as empty, which is why Move also checks isMoveValid before
        // stepping.
        if (checkTile == null)
        {
            return false;
        }

        if (checkTile.hasUnit())
        {
            return true;
        }

        return false;
    }

    public virtual void TakeTurn()
    {
        MoveRandom();
    }

    public void MoveRandom()
    {
        // Unity's integer Random.Range excludes the maximum, giving 0 to 7: one value per
        // neighbouring direction at 1/8 each. The final else is never reached.
        int val = UnityEngine.Random.Range(0, 8);
        if (val == 0)
        {
            Move(1, 0);
        }
        else if (val == 1)
        {
            Move(0, 1);
        }
        else if (val == 2)
        {
            Move(-1, 0);
        }
        else if (val == 3)
        {
            Move(0, -1);
        }
        else if (val == 4)
        {
            Move(-1, -1);
        }
        else if (val == 5)
        {
            Move(1, -1);
        }
        else if (val == 6)
        {
            Move(-1, 1);
        }
        else if (val == 7)
        {
            Move(1, 1);
        }
        else
        {
            Debug.Log("This shouldn't happen");
        }
    }

    public Tile GetTile(int x, int y)
    {
        return board.GetComponent<BoardController>().GetTile(x, y);
    }

    /// <summary>
    /// Scans the (2·range+1)² square centred on the creature, for example 81 tiles for range 4, and
    /// returns each unit whose name differs from this creature's. The creature's own tile lies in
    /// the square and is dropped by that name check, as are others of the same kind.
    /// </summary>
    public List<Creature> DetectEnemies(int range)
    {
        List<Creature> enemyList = new List<Creature> { };
        for (int i = range * -1; i < range + 1; i++)
        {
            for (int j = range * -1; j < range + 1; j++)
            {
                if (ScanNearbyTile(i, j))
                {
                    GameObject check = GetTile((int)selfObject.transform.position.x + i, (int)selfObject.transform.position.y + j).unitLayer;

                    Creature c;
                    // Any unit without CreatureBehavior is taken to be the player and read through
                    // PlayerController.
                    if(check.GetComponent<CreatureBehavior>() != null)
                    {
                        c = check.GetComponent<CreatureBehavior>().selfCreature;
                    } else
                    {
                        c = check.GetComponent<PlayerController>().selfCreature;
                    }
                    
                    
                    if (!string.Equals(name, c.name))
                    {
                        enemyList.Add(c);
                    }
                }
            }
        }
        return enemyList;
    }
    public bool ScanNearbyTile(int x, int y)
    {
        int scanX = (int)selfObject.transform.position.x + x;
        int scanY = (int)selfObject.transform.position.y + y;
        return isTileOccupied(scanX, scanY);
    }
    /// <summary>
    /// Chebyshev distance, the number of steps when diagonal moves are allowed: (0,0) to (3,1)
    /// gives max(3,1) = 3. The cast truncates any fraction.
    /// </summary>
    public int diagonalDistance(Vector2 start, Vector2 end)
    {
        float dx = end.x - start.x;
        float dy = end.y - start.y;
        return (int)Math.Max(Math.Abs(dx), Math.Abs(dy));
    }

    public float lerp(float start, float end, float t)
    {
        return start + t * (end - start);
    }
    public Vector2 lerpPoint(Vector2 start, Vector2 end, float t)
    {
        return new Vector2(lerp(start.x, end.x, t), lerp(start.y, end.y, t));
    }
    
    /// <summary>
    /// Samples steps+1 evenly spaced points from start to end and rounds each to a tile, so both
    /// endpoints are included. From (0,0) to (3,1), t = 0, 1/3, 2/3 and 1 give (0,0),
    /// (1,0.33)→(1,0), (2,0.67)→(2,1) and (3,1). Math.Round rounds halves to even, so 0.5 becomes 0
    /// and 1.5 becomes 2.
    /// </summary>
    public List<Tile> FindLine(Tile start, Tile end)
    {
        List<Tile> line = new List<Tile>();
        int steps = diagonalDistance(start.position, end.position);
        for (int i = 0; i <= steps; i++)
        {
            // When start equals end, steps is 0 and t stays 0 instead of dividing by zero, giving
            // a one-tile line.
            float t = steps == 0 ? 0.0f : (float)i / steps;
            Vector2 pos = lerpPoint(start.position, end.position, t);
            Vector2 rounded = new Vector2((float)Math.Round(pos.x), (float)Math.Round(pos.y));

            Tile tileToAdd = board.GetComponent<BoardController>().GetTile((int)rounded.x, (int)rounded.y);
            line.Add(tileToAdd);
        }

        return line;
    }

    public void MoveAlongLine(List<Tile> line)
    {
        // The index is advanced before use, so the first call aims at line[1] rather than the
        // start tile. After the last entry, further calls do nothing. The index moves on even when
        // the step toward that tile is refused.
        if (lineIndex + 1 < line.Count)
        {
            lineIndex++;
            Tile currTile = line[lineIndex];
            MoveTowardsTile(currTile.position.x, currTile.position.y);
        }
    }

    /// <summary>
    /// Takes one step by the sign of each axis difference: a target at (5,2) seen from (3,2) gives
    /// Move(1,0). A target on the current tile gives no move. Because Move attacks occupied tiles,
    /// stepping toward an adjacent unit attacks it.
    /// </summary>
    public void MoveTowardsTile(int x, int y)
    {

        if (x > selfObject.transform.position.x)
        {
            if (y > selfObject.transform.position.y)
            {
                Move(1, 1);
            }
            else if (y < selfObject.transform.position.y)
            {
                Move(1, -1);
            }
            else
            {
                Move(1, 0);
            }
        }
        else if (x < selfObject.transform.position.x)
        {
            if (y > selfObject.transform.position.y)
            {
                Move(-1, 1);
            }
            else if (y < selfObject.transform.position.y)
            {
                Move(-1, -1);
            }
            else
            {
                Move(-1, 0);
            }
        }
        else
        {
            if (y > selfObject.transform.position.y)
            {
                Move(0, 1);
            }
            else if (y < selfObject.transform.position.y)
            {
                Move(0, -1);
            }
        }
    }
}
