/*
 * Each frame, redraws ten inventory slots plus a weapon slot and an armor slot from the player's
 * PlayerController, and shows or hides the panel with showInventory. A slot icon comes from
 * loading the item's prefab from Resources and copying its SpriteRenderer sprite, colour and
 * scale; empty slots get a transparent image. The press handlers forward clicks to
 * PlayerController by slot index. Start must fill player and inventoryArray before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class Inventory : MonoBehaviour
{
    public GameObject inventoryObject;
	public GameObject player;
	
    public GameObject inventory0;
    public GameObject inventory1;
    public GameObject inventory2;
    public GameObject inventory3;
    public GameObject inventory4;
    public GameObject inventory5;
    public GameObject inventory6;
    public GameObject inventory7;
    public GameObject inventory8;
    public GameObject inventory9;
    public GameObject inventoryWeapon;
    public GameObject inventoryArmor;
    /// <summary>
    /// Entry n shows player inventory index n; the weapon and armor slots are not in the array and
    /// are drawn separately.
    /// </summary>
    public GameObject[] inventoryArray;

    /// <summary>
    /// Reassigned each frame from PlayerController.inventory.
    /// </summary>
    public Item[] playerItems;

	// Use this for initialization
	void Start ()
    {
		// Looks up the scene object named "Player", replacing any value set in the inspector.
		player = GameObject.Find("Player");
        inventoryArray = new GameObject[]{inventory0, inventory1, inventory2, inventory3, inventory4, inventory5, inventory6, inventory7, inventory8, inventory9};
	}
	
	// Update is called once per frame
	void Update ()
    {
        inventoryObject.SetActive(this.player.GetComponent<PlayerController>().showInventory);
        playerItems = player.GetComponent<PlayerController>().inventory;
        // Reads indices 0–9 of the player's inventory, so that array needs at least ten entries;
        // later entries are never drawn.
        for(var count = 0; count < inventoryArray.Length; count++)
        {
            // Both branches end in the same call, passing either the item or null, and null clears
            // the slot icon.
            if(playerItems[count] != null)
            {
                setInventorySlotSprite(this.inventoryArray[count], playerItems[count]);
            }
            else
            {
                setInventorySlotSprite(this.inventoryArray[count], null);
            }
            // Clears each slot label every frame, so no text persists on these slots.
            setInventorySlotText(this.inventoryArray[count], "");
        }
        if(player.GetComponent<PlayerController>().weapon != null)
        {
            setInventorySlotSprite(this.inventoryWeapon, player.GetComponent<PlayerController>().weapon);
        }
        else
        {
            setInventorySlotSprite(this.inventoryWeapon, null);
        }
        setInventorySlotText(this.inventoryWeapon, "");
        if(player.GetComponent<PlayerController>().armor != null)
        {
            setInventorySlotSprite(this.inventoryArmor, player.GetComponent<PlayerController>().armor);
        }
        else
        {
            setInventorySlotSprite(this.inventoryArmor, null);
        }
        setInventorySlotText(this.inventoryArmor, "");
	}

    public void setInventorySlotText(GameObject target, string t)
    {
        target.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = t;
    }

    /// <summary>
    /// Expects the label at child 0 and the image at child 1. The prefab path is built from
    /// prefabName; for example, "Sword" loads Resources/Prefabs/Items/Sword. That prefab must exist
    /// and have a SpriteRenderer. The load runs every frame for each occupied slot.
    /// </summary>
    public void setInventorySlotSprite(GameObject target, Item i)
    {
        GameObject childImage = target.transform.GetChild(1).gameObject;
        if(i != null)
        {
            GameObject prefab = Resources.Load("Prefabs/Items/" + i.prefabName) as GameObject;
            Sprite image = prefab.gameObject.GetComponent<SpriteRenderer>().sprite;
            Color imageColor = prefab.gameObject.GetComponent<SpriteRenderer>().color;
            childImage.GetComponent<Image>().sprite = image;
            childImage.GetComponent<Image>().color = imageColor;
            childImage.GetComponent<Image>().preserveAspect = true;
            // Copies the prefab's local scale onto the icon, so an item drawn larger or smaller in
            // the world keeps that ratio in its slot.
            childImage.GetComponent<Transform>().localScale = prefab.gameObject.GetComponent<Transform>().localScale;
        }
        else
        {
            childImage.GetComponent<Image>().sprite = null;
            // Color.clear makes the empty image fully transparent instead of a white box; the
            // icon's scale stays as the last item left it.
            childImage.GetComponent<Image>().color = Color.clear;
        }
    }

    /// <summary>
    /// The index passed matches this slot's position in inventoryArray and in the player's
    /// inventory.
    /// </summary>
    public void buttonPress0()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(0);
    }
    public void buttonPress1()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(1);
    }
    public void buttonPress2()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(2);
    }
    public void buttonPress3()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(3);
    }
    public void buttonPress4()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(4);
    }
    public void buttonPress5()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(5);
    }
    public void buttonPress6()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(6);
    }
    public void buttonPress7()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(7);
    }
    public void buttonPress8()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(8);
    }
    public void buttonPress9()
    {
        this.player.GetComponent<PlayerController>().ClickInventory(9);
    }
    /// <summary>
    /// The equipment slots use their own PlayerController calls instead of an inventory index.
    /// </summary>
    public void buttonPressWeapon()
    {
        this.player.GetComponent<PlayerController>().ClickWeapon();
    }
    public void buttonPressArmor()
    {
        this.player.GetComponent<PlayerController>().ClickArmor();
    }
}
