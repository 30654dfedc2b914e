/*
 * Each frame, writes the player's non-null inventory item names into this object's TextMeshPro
 * text and enables that text only while showInventory is set.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
public class InventoryUIController : MonoBehaviour
{
	public GameObject player;
	public TextMeshProUGUI tmp;
    public Item[] inventory;
    
    // Start is called before the first frame update
    void Start()
    {
		player = GameObject.Find("Player");
		tmp = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
		tmp.enabled = player.GetComponent<PlayerController>().showInventory;
		
        inventory = player.GetComponent<PlayerController>().inventory;
        List<string> names = new List<string>();
        foreach(Item i in inventory)
        {
            if(i != null)
            {
                names.Add(i.name);
            }
        }
		// Empty slots are skipped, not left as gaps: items A, null, B give "Inventory: A B".
		tmp.text = "Inventory: " + string.Join(" ", names);
    }
}
