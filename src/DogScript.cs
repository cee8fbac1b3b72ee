/*
 * Runs a drag-and-drop feeding step. Pressing the object named "5" shows the drop target, and
 * letting go before reaching it snaps the object back. Reaching "dogpoint" locks dragging, plays a
 * tilted animation and after two seconds restores the pose and enables the bowl. Reaching "tounge"
 * swaps sprites and adds one to the shared count that reveals "next".
 */
using UnityEngine;

public class DogScript : MonoBehaviour {
	
	
	public GameObject StarParticle;
	public GameObject dogpoint;

	bool flagdog=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if(gameObject.name.Equals("5"))
			dogpoint.SetActive(true);
	
}
	void OnMouseUp()
	{
		// flagdog turns false once the drop target has been hit, so a later release no longer
		// sends the object back.
		if (flagdog && gameObject.name.Equals("5")) {
			GameObject.Find ("5").transform.localPosition = new Vector2 (0f, -3.61f);
			dogpoint.SetActive(false);
		}
	}
	void stopDogAnimations()
	{
		GameObject.Find("food").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
		// Undoes the tilt applied on entry.
		GameObject.Find("5").transform.Rotate(new Vector3(0f,0f,60f));
		GameObject.Find ("5").GetComponent<Animator> ().enabled=false;
		GameObject.Find("5").transform.localPosition=new Vector2(0f,-3.61f);
		GameObject.Find("bowl").GetComponent<BoxCollider2D>().enabled=true;
		GameObject.Find("doghand").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
		dogpoint.SetActive(false);
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.name == "dogpoint") {
			// Both colliders are turned off so this trigger cannot fire again for the same drop.
			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			GetComponent<BoxCollider2D>().enabled=false;
			Destroy( GetComponent<dragscriptgenaric>());
			flagdog=false;
			dogpoint.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			GetComponent<Animator>().enabled=true;
			gameObject.transform.Rotate(new Vector3(0f,0f,-60f));
			// The two-second delay lets the animation play before stopDogAnimations resets it.
			Invoke("stopDogAnimations",2f);

				
		}
		if (coll.gameObject.name=="tounge") {
			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			this.GetComponent<BoxCollider2D>().enabled=false;
			Destroy(GetComponent<dragscriptgenaric>());
			GameObject.Find("doghand").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			GameObject.Find("tounge").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			showParticle();
						
		}
	}
	public void showParticle()
	{
		Instantiate (StarParticle, Vector2.zero, Quaternion.identity);
		StarParticle.GetComponent<AudioSource>().Play();
		nextgenralscript.nextcount++;
		// Only the call that brings the shared count to exactly 5 reveals and enables "next";
		// later calls skip this block.
		if (nextgenralscript.nextcount==5) {
			GameObject.Find ("next").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("next").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("next").GetComponent<nextgenralscript> ().enabled = true;
						
		}
		
	}

}
