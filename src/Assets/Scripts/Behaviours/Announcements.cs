/*
 * Collects announcement strings into one growing text block and, every frame, copies it into the
 * attached TextMeshPro label, which shows only while the player's showAnnouncements flag is set.
 */
using UnityEngine;
using TMPro;

public class Announcements : MonoBehaviour
{
    public GameObject player;
    public TextMeshProUGUI tmp;
    string output;

    void Start()
    {
        player = GameObject.Find("Player");
        tmp = GetComponent<TextMeshProUGUI>();
        output = "";
    }

    void Update()
    {
        tmp.enabled = player.GetComponent<PlayerController>().showAnnouncements;

        tmp.text = output;
    }

    public void AddAnnouncement(string s)
    {
        output = output + "\n" + s;
    }
}
