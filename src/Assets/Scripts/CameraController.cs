using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject Player;

    /// <summary>
    /// A z of -50 keeps the camera in front of the 2D scene.
    /// </summary>
    private Vector3 offset = new Vector3(0f, 0f, -50f);
    private Vector3 velocity = Vector3.zero;
    public float smoothTime;
    private Vector3 targetPosition;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        targetPosition = Player.GetComponent<Transform>().position + offset;

        // velocity must persist across frames for SmoothDamp. smoothTime roughly sets the catch-up
        // time in seconds.
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);
    }
}
