/*
 * Slides its object in a straight line from its position at Start to a target over a set time, in
 * local or world space as create chose.
 */
using UnityEngine;

public class CCMoveTo : MonoBehaviour {
	Vector2 dpoint;
	float distance;
	float time;
	Vector2 startpoint;
	bool flaglocal;
	float i;
	float rate;
	// Use this for initialization
	void Start () {
// create must run before Start, because Start reads flaglocal here.
if(flaglocal){
		startpoint=transform.localPosition;
				}
			else{
				startpoint=transform.position;
				}
	
				}
	void MoveToPoint()
				{
		// With time 2, rate is 0.5, so i grows by half of each frame's deltaTime and reaches 1
		// after about two seconds.
		rate=1f/time;
		if (i <1) {
			i+=Time.deltaTime*rate;
			if(flaglocal){
				transform.localPosition=Vector2.Lerp(startpoint,dpoint,i);
				}
			else{
				transform.position=Vector2.Lerp(startpoint,dpoint,i);
			}
		}

				}
	public void create(Vector2 p , float t , bool local)
				{
		dpoint = p;
		time = t;
		flaglocal = local;
				}
	// Update is called once per frame
	void Update () {
		MoveToPoint ();
	}
}
