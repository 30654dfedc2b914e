/*
 * A defensive creature with three states. When calm, it sometimes wanders and may turn alert if
 * enemies are within threatRange. When alert, it may relax or start a charge at a detected enemy.
 * When charging, it follows a precomputed line for a fixed number of turns and then calms down.
 */
using System.Collections.Generic;
using UnityEngine;

public class Triceratops : Creature
{

    /// <summary>
    /// chargePos is the tile the charge aims at. chargeCountdown counts the remaining charge turns
    /// and is reset to chargeLength whenever a charge starts.
    /// </summary>
    public Vector2Int chargePos;
    public int chargeCountdown;
    public int chargeSpeed = 2;
    public int chargeLength = 4;

    public Triceratops(int x, int y, GameObject g) : base(x,y,g)
    {
        health = 250;
        attackPower = 50;
        name = "triceratops";
        threatRange = 10;
        alertFactor = 10;
        corpsePrefabName = "TriceratopsCorpse";
    }

    public override void TakeTurn()
    {
        if(string.Equals(state, "calm"))
        {
            DoBehaviorCalm();
        } else if (string.Equals(state, "alert"))
        {
            DoBehaviorAlert();
        }
        else if(string.Equals(state, "charging"))
        {
            DoBehaviorCharging();
        }
    }

    private void DoBehaviorCalm()
    {
        // Range(0,10) < 5 gives an even chance of wandering this turn.
        if(Random.Range(0, 10) < 5)
        {
            MoveRandom();
        }
        List<Creature> enemyList = DetectEnemies(threatRange);
        foreach (Creature c in enemyList)
        {
            if (Random.Range(0, 100) < 50)
            {
                state = "alert";
            }
        }
    }

    private void DoBehaviorAlert()
    {
        if (Random.Range(0, 100) < 5)
        {
            state = "calm";
            return;
        }
        // The alert scan reaches one tile farther than the calm scan: 11 instead of 10 with the
        // constructor's threatRange.
        List<Creature> enemyList = DetectEnemies(threatRange + 1);
        foreach (Creature c in enemyList)
        {
            // Each detected enemy rolls separately, and every success rebuilds the line from the
            // current tile, so the last successful enemy sets the charge.
            if (Random.Range(0, 100) < 50)
            {
                state = "charging";
                target = c;
                chargePos = FindChargingTargetTile();
                Tile start = board.GetComponent<BoardController>().GetTile((int)selfObject.transform.position.x, (int)selfObject.transform.position.y);
                Tile end = board.GetComponent<BoardController>().GetTile(chargePos.x, chargePos.y);

                line = FindLine(start, end);
                lineIndex = 0;
                chargeCountdown = chargeLength;
            }
        }
    }

    private void DoBehaviorCharging()
    {
        // Two MoveAlongLine calls give up to two steps per turn. With chargeLength 4, a charge
        // lasts four turns and at most eight steps; once the line runs out the triceratops stays
        // put while the countdown continues.
        MoveAlongLine(line);
        MoveAlongLine(line);

        chargeCountdown--;
        if(chargeCountdown <= 0)
        {
            state = "calm";
            lineIndex = 0;
        }
    }

    private Vector2Int FindChargingTargetTile()
    {
        // Self plus (target minus self) reduces to the target's truncated tile: self at (2,3) and
        // target at (7,5) give diff (5,2) and result (7,5).
        int diffX = (int)target.selfObject.transform.position.x - (int)selfObject.transform.position.x;
        int diffY = (int)target.selfObject.transform.position.y - (int)selfObject.transform.position.y;

        int resultX = (int)selfObject.transform.position.x + (diffX);
        int resultY = (int)selfObject.transform.position.y + (diffY);

        return new Vector2Int(resultX, resultY);
    }

    /// <summary>
    /// Takes one step left or right with equal odds, as Goblin does.
    /// </summary>
    public void MoveHorizontallyRandom()
    {
        int val = Random.Range(0, 2);
        if (val == 0)
        {
            Move(1, 0);
        }
        else if (val == 1)
        {
            Move(-1, 0);
        }
        else
        {
            Debug.Log("This shouldn't happen");
        }
    }
}
