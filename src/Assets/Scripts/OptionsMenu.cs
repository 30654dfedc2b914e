/*
 * Every frame, copies the text of the attached InputField into the "Seed" PlayerPrefs key, so the
 * stored seed always tracks what the field holds.
 */
using UnityEngine;
using UnityEngine.UI;


public class OptionsMenu : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        string t;
        t = gameObject.GetComponent<InputField>().text;
        Debug.Log("Setting t to" + t);
        PlayerPrefs.SetString("Seed", t);
        Debug.Log("PlayerPrefs set to " + PlayerPrefs.GetString("Seed"));
    }
}
