/*
 * Links a scene object to its Creature data. It looks up the Board and Controller objects, and if
 * no subclass has supplied a Creature by the first Update, it builds a plain one at the object's
 * truncated position.
 */
using UnityEngine;

public class CreatureBehavior : MonoBehaviour
{
    public GameObject board;
    public GameObject controller;
    public Creature selfCreature;

    private void Start()
    {
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");
    }

    private void Awake()
    {
        board = GameObject.Find("Board");
        controller = GameObject.Find("Controller");
    }

    // Update is called once per frame
    void Update()
    {
        if(selfCreature == null)
        {
            selfCreature = new Creature((int)gameObject.transform.position.x, (int)gameObject.transform.position.y, gameObject);
        }
    }
}
