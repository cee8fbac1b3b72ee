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
        fun1();
    }

    void destroyObject() {
        // Removing the finished mover keeps fun1 from stacking a second CCMoveTo on the object.
        Destroy(transform.gameObject.GetComponent<CCMoveTo>());
        Invoke("fun2", 0f);
    }

    void fun1() {
        transform.gameObject.AddComponent<CCMoveTo>().create(new Vector2(endpointx,endpointy),1f,false);
        Invoke("destroyObject",1f);

    }
    void fun2()
    {
        transform.position = new Vector2(startpointx,startpointy);
        Invoke("fun1", 0f);
    }

    // Update is called once per frame
    void Update () {
	    
	}
}
