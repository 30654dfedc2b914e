using UnityEngine;

public class PlayMusic : MonoBehaviour
{

    private AudioSource audioData;

        // Start is called before the first frame update
    void Start()
    {
        // Needs an AudioSource on this object. Playback starts immediately.
        audioData = GetComponent<AudioSource>();

        audioData.Play(0);
        Debug.Log("started");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
