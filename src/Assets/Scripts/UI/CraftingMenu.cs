/*
 * Each frame, copies the player's crafting state from its PlayerController onto twenty recipe
 * buttons: it shows or hides them, writes recipe names on them and colours the selected one green.
 * The buttons form two pages of ten, indices 0–9 and 10–19, and recipeSelector decides which page
 * is visible. The press handlers work as select-then-confirm: the first press selects a button,
 * and a second press on the already selected button calls TryCraftSelected. Start must run before
 * Update, because it fills ButtonsArray and player, which every other method dereferences. Apart
 * from these references no state is kept; all display values are re-read from PlayerController
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
public class CraftingMenu : MonoBehaviour
{
	public GameObject player;
    //Crafting
    public GameObject Title;
    public GameObject RecipeButton0;
    public GameObject RecipeButton1;
    public GameObject RecipeButton2;
    public GameObject RecipeButton3;
    public GameObject RecipeButton4;
    public GameObject RecipeButton5;
    public GameObject RecipeButton6;
    public GameObject RecipeButton7;
    public GameObject RecipeButton8;
    public GameObject RecipeButton9;
    public GameObject RecipeButton10;
    public GameObject RecipeButton11;
    public GameObject RecipeButton12;
    public GameObject RecipeButton13;
    public GameObject RecipeButton14;
    public GameObject RecipeButton15;
    public GameObject RecipeButton16;
    public GameObject RecipeButton17;
    public GameObject RecipeButton18;
    public GameObject RecipeButton19;
    /// <summary>
    /// Built in Start from the twenty fields in order, so entry n is RecipeButtonN; recipesList
    /// index, recipeSelector value and buttonPressN all use this same index.
    /// </summary>
    public GameObject[] ButtonsArray;


    void Start()
    {
        // All twenty RecipeButton fields must be assigned, since every loop below dereferences
        // each entry without a null check.
        ButtonsArray = new GameObject[] {
            RecipeButton0, RecipeButton1, RecipeButton2, RecipeButton3, RecipeButton4, RecipeButton5, RecipeButton6, RecipeButton7, RecipeButton8, RecipeButton9,
            RecipeButton10, RecipeButton11, RecipeButton12, RecipeButton13, RecipeButton14, RecipeButton15, RecipeButton16, RecipeButton17, RecipeButton18, RecipeButton19
        };
        // Overwrites any player set in the inspector with the scene object named "Player", which
        // must carry a PlayerController.
        player = GameObject.Find("Player");
    }

    /// <summary>
    /// All three steps re-derive the display from the current PlayerController state, so a
    /// selection or recipe change shows up on the next frame without any event wiring.
    /// </summary>
    void Update()
    {
        SetActiveState();
        AssignPlayerRecipes();
        HighlightSelected();
    }

    /// <summary>
    /// Visibility is decided in passes, and a later SetActive in the same call overrides an earlier
    /// one. A button ends up visible only if the menu is shown, it is on the current page and a
    /// recipe exists at its index.
    /// </summary>
    public void SetActiveState()
    {
        for(int index = 0; index < ButtonsArray.Length; index++)
        {
            // Each button starts from the menu flag, and the checks below can only hide it.
            this.ButtonsArray[index].SetActive(this.player.GetComponent<PlayerController>().showCraftingMenu);
            // Paging rule: with recipeSelector 3, buttons 10–19 are hidden; with 12, buttons 0–9
            // are hidden. A negative selector counts as ≤ 9 and shows the first page.
            if(this.player.GetComponent<PlayerController>().recipeSelector <= 9 && index > 9)
            {
                 this.ButtonsArray[index].SetActive(false);
            }
            if(this.player.GetComponent<PlayerController>().recipeSelector > 9 && index <= 9)
            {
                 this.ButtonsArray[index].SetActive(false);
            }
        }
        // The title follows only the menu flag, not the page or the number of recipes.
        this.Title.SetActive(this.player.GetComponent<PlayerController>().showCraftingMenu);
        
        // Hides buttons with no recipe behind them: with 7 recipes, buttons 7–19 are hidden
        // whatever the page, so with 7 recipes the second page shows nothing.
        for(int index = 0; index < ButtonsArray.Length; index++)
        {
            if(index >= this.player.GetComponent<PlayerController>().recipesList.Count)
            {
                this.ButtonsArray[index].SetActive(false);
            }
        }
    }

    public void UpdateRecipeList()
    {
    }

    /// <summary>
    /// Expects the button's TextMeshProUGUI label as its first child, index 0; HighlightSelected
    /// relies on the same layout.
    /// </summary>
    public void SetRecipeButtonText(GameObject button, string s)
    {
        button.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().text = s;
    }
    
    public void SetRecipeButtonActive(GameObject button, bool active)
    {
        button.SetActive(active);
    }
    
    /// <summary>
    /// Writes recipe n's name onto button n for each recipe in the list. Buttons past the list
    /// count keep whatever text they last had, but SetActiveState hides them.
    /// </summary>
    public void AssignPlayerRecipes()
    {
        List<Recipe> list = this.player.GetComponent<PlayerController>().recipesList;
        for(int counter = 0; counter < list.Count; counter++)
        {
            SetRecipeButtonText(this.ButtonsArray[counter], list[counter].name);
        }
    }

    /// <summary>
    /// Colours only the label whose index equals recipeSelector green and all others white, on both
    /// pages; a selector outside 0–19 leaves every label white.
    /// </summary>
    public void HighlightSelected()
    {
        for(int counter = 0; counter < this.ButtonsArray.Length; counter++)
        {
            GameObject child = this.ButtonsArray[counter].transform.GetChild(0).gameObject;
            if(counter == this.player.GetComponent<PlayerController>().recipeSelector)
            {
                child.GetComponent<TextMeshProUGUI>().color = Color.green;
            }
            else
            {
                child.GetComponent<TextMeshProUGUI>().color = Color.white;
            }
        }
    }

    /// <summary>
    /// Every press handler follows this pattern. The craft check runs before the selector is set,
    /// so a crafting attempt happens only when this button was already selected. Example: with the
    /// selector at 4, pressing button 0 only moves the selection to 0; pressing it again calls
    /// TryCraftSelected with the selector still 0.
    /// </summary>
    public void buttonPress0()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 0)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 0;
    }
    public void buttonPress1()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 1)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 1;
    }
    public void buttonPress2()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 2)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 2;
    }
    public void buttonPress3()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 3)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 3;
    }
    public void buttonPress4()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 4)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 4;
    }
    public void buttonPress5()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 5)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 5;
    }
    public void buttonPress6()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 6)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 6;
    }
    public void buttonPress7()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 7)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 7;
    }
    public void buttonPress8()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 8)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 8;
    }
    public void buttonPress9()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 9)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 9;
    }
    /// <summary>
    /// Selecting any index above 9 makes SetActiveState switch the visible page to buttons 10–19 on
    /// the next frame.
    /// </summary>
    public void buttonPress10()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 10)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 10;
    }
    public void buttonPress11()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 11)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 11;
    }
    public void buttonPress12()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 12)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 12;
    }
    public void buttonPress13()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 13)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 13;
    }
    public void buttonPress14()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 14)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 14;
    }
    public void buttonPress15()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 15)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 15;
    }
    public void buttonPress16()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 16)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 16;
    }
    public void buttonPress17()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 17)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 17;
    }
    public void buttonPress18()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 18)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 18;
    }
    public void buttonPress19()
    {
        if(this.player.GetComponent<PlayerController>().recipeSelector == 19)
        {
            this.player.GetComponent<PlayerController>().TryCraftSelected();
        }
        this.player.GetComponent<PlayerController>().recipeSelector = 19;
    }
 
}
