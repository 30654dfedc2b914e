/*
 * A flying creature: each turn it has a 90% chance of a random step and a 10% chance of a step
 * toward the player. Its flying moves copy Creature.Move but require only that the destination
 * tile exists, so walkability and plants never block it. An occupied tile still turns the step
 * into an attack through the inherited AttackTile.
 */
using UnityEngine;

public class Microraptor : Creature
{
    public Microraptor(int x, int y, GameObject g) : base(x,y,g) 
    {
        health = 25;
        attackPower = 5;
        name = "microraptor";
        corpsePrefabName = "MicroraptorCorpse";
    }

    public override void TakeTurn()
    {
        // Range(0,100) yields 0 to 99, so values 0 to 89 (90 of 100) choose the random move.
        if (Random.Range(0, 100) < 90)
        {
            MoveRandomFlying();
        } 
        else
        {
            MoveTowardsPlayerFlying();
        }
        
        return;
    }

    public void MoveRandomFlying()
    {
        // Values 0 to 7 map to the eight neighbouring directions, each with probability 1/8.
        int val = Random.Range(0, 8);
        if (val == 0)
        {
            MoveFlying(1, 0);
        }
        else if (val == 1)
        {
            MoveFlying(0, 1);
        }
        else if (val == 2)
        {
            MoveFlying(-1, 0);
        }
        else if (val == 3)
        {
            MoveFlying(0, -1);
        }
        else if (val == 4)
        {
            MoveFlying(-1, -1);
        }
        else if (val == 5)
        {
            MoveFlying(1, -1);
        }
        else if (val == 6)
        {
            MoveFlying(-1, 1);
        }
        else if (val == 7)
        {
            MoveFlying(1, 1);
        }
        else
        {
            Debug.Log("This shouldn't happen");
        }
    }

    public void MoveFlying(int x, int y)
    {
        // It's assumed that you take in x and y values around +/- 1

        int predictedXPos = (int)selfObject.transform.position.x + x;
        int predictedYPos = (int)selfObject.transform.position.y + y;

        // Unlike Move, this validity check ignores walkable and plant passability; only off-board
        // tiles are refused.
        if (isMoveValidFlying(predictedXPos, predictedYPos) && !isTileOccupied(predictedXPos, predictedYPos))
        {
            Vector2Int previousPos = new Vector2Int((int)selfObject.transform.position.x, (int)selfObject.transform.position.y);
            Tile prevTile = board.GetComponent<BoardController>().GetTile(previousPos.x, previousPos.y);
            // Clears the old tile's unit layer; the new tile is marked later, when TurnController
            // re-registers creatures.
            prevTile.clearUnitLayer();

            selfObject.transform.position += new Vector3Int(x, y, 0);
        }
        // As in Move, the new tile is not yet marked after a step, so this attacks only when the
        // step was refused because a unit stood there.
        if (isTileOccupied(predictedXPos, predictedYPos))
        {
            AttackTile(predictedXPos, predictedYPos);
        }
    }

    /// <summary>
    /// Accepts any tile that exists on the board; only coordinates for which GetTile returns null
    /// are rejected.
    /// </summary>
    public bool isMoveValidFlying(int x, int y)
    {
        // Wildly out of bounds check
        Tile checkTile = board.GetComponent<BoardController>().GetTile(x, y);

        if (checkTile == null)
        {
            return false;
        }
        return true;
    }

    public void MoveTowardsPlayerFlying()
    {

        // Compares raw float positions rather than truncated ones. A player at (4,7) and a
        // microraptor at (6,7) give MoveFlying(-1,0); when both coordinates match, no step is
        // taken.
        if (player.transform.position.x > selfObject.transform.position.x)
        {
            if (player.transform.position.y > selfObject.transform.position.y)
            {
                MoveFlying(1, 1);
            }
            else if (player.transform.position.y < selfObject.transform.position.y)
            {
                MoveFlying(1, -1);
            }
            else
            {
                MoveFlying(1, 0);
            }
        }
        else if (player.transform.position.x < selfObject.transform.position.x)
        {
            if (player.transform.position.y > selfObject.transform.position.y)
            {
                MoveFlying(-1, 1);
            }
            else if (player.transform.position.y < selfObject.transform.position.y)
            {
                MoveFlying(-1, -1);
            }
            else
            {
                MoveFlying(-1, 0);
            }
        }
        else
        {
            if (player.transform.position.y > selfObject.transform.position.y)
            {
                MoveFlying(0, 1);
            }
            else if (player.transform.position.y < selfObject.transform.position.y)
            {
                MoveFlying(0, -1);
            }
        }
    }
}
