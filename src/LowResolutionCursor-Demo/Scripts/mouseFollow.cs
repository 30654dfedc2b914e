using UnityEngine;

public class mouseFollow : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        float mouseX = mousePos.x;
        float mouseY = mousePos.y;
        // z is forced to 0 so the cursor sits on the 2D plane, not at the camera's depth.
        gameObject.GetComponent<Transform>().position = new Vector3(mouseX, mouseY, 0);
    }
}
