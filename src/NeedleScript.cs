/*
 * Drives the needle-stitching task on levels 2, 4 and 6, with the same script on the clickable
 * tool objects and on the needle. Clicking the level's tool object hides its sprite, shows the
 * needle and sets flagtablestich. When the needle enters a "for-stitches-N" trigger, it is snapped
 * beside that mark and the mark is counted. A timed chain then runs: moveNeedleUp, then
 * moveNeedleDown, then endStitch, each 0.5 s apart through Invoke. The static fields are shared by
 * every instance, so tool and needle read the same stitch state. After the third stitch, endStitch
 * locks the tool and needle and calls showParticle, which may reveal the "next" button.
 */
using UnityEngine;

public class NeedleScript : MonoBehaviour {
	public GameObject needle;
	/// <summary>
	/// Number (1 to 3) of the mark stitched last; endStitch uses it to hide that mark's sprite, and
	/// it goes back to 0 after the third stitch.
	/// </summary>
	public static int stichno =0;
	/// <summary>
	/// Stitches made in the current run; endStitch ends the task when this reaches 3 and sets it
	/// back to 0.
	/// </summary>
	public static int stichcount;
	/// <summary>
	/// True while the needle is out and not stitching; OnMouseUp sends the needle home only while
	/// it is true, so a release during the stitch animation does not move it away.
	/// </summary>
	public static bool flagtablestich;
	public GameObject point;
	public GameObject StarParticle;
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Which branch runs depends on both the level number and this object's name; on level 2 only
	/// object "4" reacts, on level 4 only "1", on level 6 only "3".
	/// </summary>
	void OnMouseDown()
	{
		if (SelectionScene.Levelnumber == 2) {
			if(this.gameObject.name.Equals("4")){

				needle.SetActive(true);
				// Alpha 0 hides the tool sprite while the needle is out; OnMouseUp and endStitch
				// set alpha back to 1 when the needle is put away.
				GameObject.Find ("4").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				flagtablestich = true;
				GetComponent<AudioSource>().Play();
			}
		}
		if (SelectionScene.Levelnumber == 4) {
			if(this.gameObject.name.Equals("1")){
				
				needle.SetActive(true);
				GameObject.Find ("1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				flagtablestich = true;
				GetComponent<AudioSource>().Play();
			}
		}
		if (SelectionScene.Levelnumber == 6) {
			if(this.gameObject.name.Equals("3")){
				
				needle.SetActive(true);
				GameObject.Find ("3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				flagtablestich = true;
				GetComponent<AudioSource>().Play();

			}
		}
		if (this.gameObject.name.Equals("needle")) {
			point.SetActive(true);
		}

	}
	void OnMouseUp()
	{

		// Releasing the needle without stitching returns it to the level's start position, hides
		// it and shows the tool sprite again, so the player must click the tool to try again.
		if(flagtablestich)
		{if(this.gameObject.name.Equals("needle")){
				if (SelectionScene.Levelnumber == 2) {

					GameObject.Find ("needle").transform.position = new Vector2 (-2.45f, -0.79f);
				}
				if (SelectionScene.Levelnumber == 4) {
					
					GameObject.Find ("needle").transform.position = new Vector2 (-2.64f, 4.07f);
				}
				if (SelectionScene.Levelnumber == 6) {
					
					GameObject.Find ("needle").transform.position = new Vector2 (-2.45f, 0.87f);
				}
				needle.SetActive (false)	;
				if(SelectionScene.Levelnumber==2)
				{
				GameObject.Find("4").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);

				}
				if(SelectionScene.Levelnumber==4)
				{
					GameObject.Find("1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
					
				}
				if(SelectionScene.Levelnumber==6)
				{
					GameObject.Find("3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
					
				}
				point.SetActive (false);
		}
		}


	}
	/// <summary>
	/// Removes the existing CCMoveTo before adding a new one, so the needle never carries two moves
	/// at once. The target is 1 unit below this object's current position, reached in 0.5 s.
	/// endStitch is scheduled after that same 0.5 s.
	/// </summary>
	void moveNeedleDown()
	{Destroy (GameObject.Find ("needle").GetComponent<CCMoveTo> ());

		GameObject.Find("needle").AddComponent<CCMoveTo>().create (new Vector2(transform.position.x, transform.position.y-1f), 0.5f, false);
		GameObject.Find ("needle").GetComponent<dragscriptgenaric> ().enabled = false;

		Invoke("endStitch",0.5f);
	}
	
	/// <summary>
	/// Ends one stitch motion: hides the point, resets the needle to the level's start, then either
	/// finishes the task or prepares for the next stitch, depending on stichcount.
	/// </summary>
	void endStitch()
	{point.SetActive(false);
		if (SelectionScene.Levelnumber == 2) {
			
			GameObject.Find ("needle").transform.position = new Vector2 (-2.45f, -0.79f);
		}
		if (SelectionScene.Levelnumber == 4) {
			
			GameObject.Find ("needle").transform.position = new Vector2 (-2.64f, 4.07f);
		}
		if (SelectionScene.Levelnumber == 6) {
			
			GameObject.Find ("needle").transform.position = new Vector2 (-2.45f, 0.87f);
		}
		// Each mark's trigger is disabled after one hit, so the three marks give stichcount 1, 2,
		// then 3. On the third, the needle's dragscriptgenaric is destroyed and the tool colliders
		// are disabled, so the task cannot start again.
		if (stichcount == 3) {
			stichcount=0;
			showParticle();
			Destroy (GameObject.Find ("needle").GetComponent<dragscriptgenaric> ());
			needle.SetActive (false)	;
			if(SelectionScene.Levelnumber==2)
			{
				GameObject.Find("4").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find("4").GetComponent<BoxCollider2D> ().enabled=false;
				GameObject.Find("1").GetComponent<BoxCollider2D> ().enabled=false;
			}
			else if(SelectionScene.Levelnumber==4)
			{
				GameObject.Find("1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find("1").GetComponent<BoxCollider2D> ().enabled=false;
				GameObject.Find("1").GetComponent<BoxCollider2D> ().enabled=false;
				
			}
			else if(SelectionScene.Levelnumber==6)
			{
				GameObject.Find("3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find("3").GetComponent<BoxCollider2D> ().enabled=false;
				GameObject.Find("3").GetComponent<BoxCollider2D> ().enabled=false;
				
			}

			// Hides the sprite of the mark just stitched, chosen by stichno.
			if(stichno==1)
			{
				GameObject.Find ("for-stitches-1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
			else if(stichno==2)
			{
				GameObject.Find ("for-stitches-2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
			else if(stichno==3)
			{
				GameObject.Find ("for-stitches-3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
			stichno=0;
		} else {
			Destroy (GameObject.Find ("needle").GetComponent<CCMoveTo> ());
			flagtablestich = true;
			if(SelectionScene.Levelnumber==2)
			{
			GameObject.Find("4").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			}if(SelectionScene.Levelnumber==4)
			{
				GameObject.Find("1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			}if(SelectionScene.Levelnumber==6)
			{
				GameObject.Find("3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			}
			needle.SetActive (false)	;
			if(stichno==1)
			{
				GameObject.Find ("for-stitches-1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
			else if(stichno==2)
			{
				GameObject.Find ("for-stitches-2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
			else if(stichno==3)
			{
				GameObject.Find ("for-stitches-3").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
		}
	}
	/// <summary>
	/// Plays one stitch motion: the needle moves up 1 unit over 0.5 s, then moveNeedleDown runs
	/// after the same 0.5 s, so the two timings have to stay equal.
	/// </summary>
	void moveNeedleUp()
	{
		GameObject.Find("needle").AddComponent<CCMoveTo>().create (new Vector2(transform.position.x, transform.position.y+1f), 0.5f, false);
		Invoke("moveNeedleDown",0.5f);
	}
	/// <summary>
	/// Each of the three marks is handled the same way. The mark's collider is disabled so it
	/// counts only once, and dragging is turned off. The needle is placed 0.5 units right of the
	/// mark, flagtablestich is cleared, and the matching "pN" marker is hidden before the stitch
	/// motion starts.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.name=="for-stitches-1")
		{
			coll.gameObject.GetComponent<BoxCollider2D> ().enabled=false;
			this.gameObject.GetComponent<dragscriptgenaric>().enabled=false;
			this.gameObject.transform.position=new Vector2(coll.gameObject.transform.position.x+0.5f,coll.gameObject.transform.position.y);
			flagtablestich=false;
			GameObject.Find("p1").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
			stichno=1;
			this.gameObject.GetComponent<AudioSource>().Play();
			stichcount=stichcount+1;
			moveNeedleUp();




		}
		if(coll.gameObject.name=="for-stitches-2")
		{
			coll.gameObject.GetComponent<BoxCollider2D> ().enabled=false;
			this.gameObject.GetComponent<dragscriptgenaric>().enabled=false;
			this.gameObject.transform.position=new Vector2(coll.gameObject.transform.position.x+0.5f,coll.gameObject.transform.position.y);
			flagtablestich=false;
			GameObject.Find("p2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
			stichno=2;
			this.gameObject.GetComponent<AudioSource>().Play();
			stichcount=stichcount+1;
			moveNeedleUp();
		}
		if(coll.gameObject.name=="for-stitches-3")
		{
			coll.gameObject.GetComponent<BoxCollider2D> ().enabled=false;
			this.gameObject.GetComponent<dragscriptgenaric>().enabled=false;
			this.gameObject.transform.position=new Vector2(coll.gameObject.transform.position.x+0.5f,coll.gameObject.transform.position.y);
			flagtablestich=false;
			this.gameObject.GetComponent<AudioSource>().Play();
			GameObject.Find("p3").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
			stichno=3;
			stichcount=stichcount+1;
			moveNeedleUp();
		}
	}
	/// <summary>
	/// Spawns the star effect at the world origin and counts one finished task in the shared
	/// nextgenralscript.nextcount. Because PickerScript2 adds to the same counter, the "next"
	/// button is revealed on the fifth completion from either script.
	/// </summary>
	public void showParticle()
	{ Instantiate(StarParticle, Vector2.zero , Quaternion.identity);

		StarParticle.GetComponent<AudioSource>().Play();

		nextgenralscript.nextcount=nextgenralscript.nextcount+1;
		if(nextgenralscript.nextcount==5)
		{
			GameObject.Find ("next").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("next").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find ("next").GetComponent<nextgenralscript> ().enabled = true;
		}

	}
}
