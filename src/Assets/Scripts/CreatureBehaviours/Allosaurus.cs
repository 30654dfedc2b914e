/*
 * Defines a predator with two states. While calm it wanders and may pick a nearby enemy as its
 * target; while hunting it steps toward that target each turn. TakeTurn dispatches on the state
 * string, and any other value does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Allosaurus : Creature
{
    public Allosaurus(int x, int y, GameObject g) : base(x,y,g)
    {
        health = 150;
        attackPower = 125;
        name = "allosaurus";
        threatRange = 4;
        corpsePrefabName = "AllosaurusCorpse";
    }

    public override void TakeTurn()
    {
        if(string.Equals(state, "calm"))
        {
            DoBehaviorCalm();
        } else if(string.Equals(state, "hunting"))
        {
            DoBehaviorHunting();
        }
    }
    
    private void DoBehaviorCalm()
    {
        MoveRandom();
        List<Creature> enemyList = DetectEnemies(threatRange);
        foreach (Creature c in enemyList)
        {
            // Each enemy gets its own 50% roll, and a later success overwrites target. With two
            // successes, the second creature in scan order becomes the target.
            if (Random.Range(0, 100) < 50)
            {
                state = "hunting";
                target = c;
            }
        }
    }

    private void DoBehaviorHunting()
    {
        // A destroyed target object reads as null here, which drops the allosaurus back to calm.
        if (target.selfObject != null)
        {
            MoveTowardsTile((int)target.selfObject.transform.position.x, (int)target.selfObject.transform.position.y);
            // A roll below 10 (10%) ends the hunt. A roll of 10 to 14 (5%) gives a second step, so
            // the allosaurus may close two tiles in one turn.
            int val = Random.Range(0, 100);
            if (val < 10)
            {
                state = "calm";
                target = null;
            } else if (val < 15)
            {
                MoveTowardsTile((int)target.selfObject.transform.position.x, (int)target.selfObject.transform.position.y);
            }
        }
        else
        {
            state = "calm";
            target = null;
        }
    }
}
