using UnityEngine;
using TMPro;
public class UIController : MonoBehaviour
{
    public GameObject Player;
    public TextMeshProUGUI tmp;
    int health;
    int hunger;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player");
        
        tmp = this.GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // selfCreature must be set on the player's PlayerController before this first Update runs,
        // since it is dereferenced here with no check.
        health = Player.GetComponent<PlayerController>().selfCreature.health;
        hunger = Player.GetComponent<PlayerController>().selfCreature.hunger;
        
        tmp.text = "Health: " + health + "\n" + "Hunger: " + hunger;
    }
}
