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
	    moveToPointy();
	}

    void removeMover()
    {
        Destroy(transform.gameObject.GetComponent<CCMoveTo>());
    }
    void moveToPointy()
    {

        transform.gameObject.AddComponent<CCMoveTo>().create(new Vector2(pointx, pointy), 0.9f,ischild);
        Invoke("moveAbovePointy", 1f);
        // Each move takes 0.9s, so it reaches its end; removing the mover then, before the next
        // starts at 1s, leaves one CCMoveTo at a time.
        Invoke("removeMover", 0.9f);
    }
    void moveAbovePointy()
    {
        transform.gameObject.AddComponent<CCMoveTo>().create(new Vector2(pointx, pointy+0.5f), 0.9f,ischild);
        Invoke("moveToPointy", 1f);
        Invoke("removeMover", 0.9f);
    }
	// Update is called once per frame
	void Update () {

	}
}
