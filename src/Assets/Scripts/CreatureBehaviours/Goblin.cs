/*
 * A weak creature that each turn tries one step left or right with equal odds. Through the
 * inherited Move, bumping into a unit attacks it instead.
 */
using UnityEngine;

public class Goblin : Creature
{
    public Goblin(int x, int y, GameObject g) : base(x,y,g) 
    {
        health = 50;
        attackPower = 2;
        name = "goblin";
        corpsePrefabName = "GoblinCorpse";
    }

    public override void TakeTurn()
    {
        MoveHorizontallyRandom();
        return;
    }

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
