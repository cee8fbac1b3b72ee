/*
 * Lets the user drag the object with the mouse; a click sets the flag that drag events check, and
 * release clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class dragscriptgenaric : MonoBehaviour
{
    public bool isdraggging = false;
    string local;
    float x, y;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
        isdraggging = true;
    }
    void OnMouseDrag()
    {
        if (isdraggging)
        {
            // The z of 10 is the distance from the camera at which the cursor's screen point
            // becomes a world point.
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        }
    }
    void OnMouseUp()
    {
        isdraggging = false;
    }
}
