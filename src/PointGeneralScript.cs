using UnityEngine;

/// <summary>
/// Bobs between pointy and pointy+0.5 every second, switching direction each cycle.
/// </summary>
public class PointGeneralScript : MonoBehaviour {
    public float pointx;
    public float pointy;
    public bool ischild;

	// Use this for initialization
	void Start () {
	    fun1();
	}

    void destroyObject()
    {
        Destroy(transform.gameObject.GetComponent<CCMoveTo>());
    }
    void fun1()
    {

        transform.gameObject.AddComponent<CCMoveTo>().create(new Vector2(pointx, pointy), 0.9f,ischild);
        Invoke("fun2", 1f);
        // Each move takes 0.9s, so it reaches its end; removing the mover then, before the next
        // starts at 1s, leaves one CCMoveTo at a time.
        Invoke("destroyObject", 0.9f);
    }
    void fun2()
    {
        transform.gameObject.AddComponent<CCMoveTo>().create(new Vector2(pointx, pointy+0.5f), 0.9f,ischild);
        Invoke("fun1", 1f);
        Invoke("destroyObject", 0.9f);
    }
	// Update is called once per frame
	void Update () {

	}
}
