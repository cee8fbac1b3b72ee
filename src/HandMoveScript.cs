using UnityEngine;

/// <summary>
/// Loops forever: moves from the start point to the end point over one second, removes the mover,
/// jumps back to the start and repeats.
/// </summary>
public class HandMoveScript : MonoBehaviour {
    public float startpointx;
    public float startpointy;
    public float endpointx;
    public float endpointy;


    // Use this for initialization
    void Start () {
        moveToEnd();
    }

    void removeMover() {
        // Removing the finished mover keeps moveToEnd from stacking a second CCMoveTo on the
        // object.
        Destroy(transform.gameObject.GetComponent<CCMoveTo>());
        Invoke("jumpToStart", 0f);
    }

    void moveToEnd() {
        transform.gameObject.AddComponent<CCMoveTo>().create(new Vector2(endpointx,endpointy),1f,false);
        Invoke("removeMover",1f);

    }
    void jumpToStart()
    {
        transform.position = new Vector2(startpointx,startpointy);
        Invoke("moveToEnd", 0f);
    }

    // Update is called once per frame
    void Update () {
	    
	}
}
