/*
 * Writes a fixed debug log message whenever the assigned Button is clicked; the listener is
 * registered in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
 
public class InventoryButton : MonoBehaviour
{
   public Button b;
 
   void Start()
   {
     b.onClick.AddListener(TaskOnClick);
   }
    
     void TaskOnClick()
     {
        Debug.Log("You have clicked the button!");
     }
}
