/*
 * Runs the pick-up task on levels 2 and 10. Pressing the level's tool object ("3" or "2") brings
 * it to the front, shows a pointer, starts the "hand" Animator and disables the other tools. When
 * a dirtList object enters this object's trigger, it becomes the carried item and OnMouseDrag
 * moves it with the cursor. Touching "hand" drops and counts the item. When every item is counted,
 * level-specific cleanup locks the tool, moves a group object away with CCMoveTo and re-enables
 * the other tools. The static fields are shared by all instances.
 */
using UnityEngine;
using System.Collections.Generic;

public class PickerScript2 : MonoBehaviour {
    /// <summary>
    /// Parallel to pointList: index i of each belongs to the same item, so pointList must be at
    /// least as long as dirtList.
    /// </summary>
    public List<GameObject> dirtList;
    public List<GameObject> pointList;
	public GameObject point;
	public GameObject StarParticle;
	public static  bool itemdrag=false;
	/// <summary>
	/// Index in dirtList of the item currently carried; OnMouseDrag moves that item.
	/// </summary>
	public static int dirtno;
	public static int dirtitemcount;

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{if (SelectionScene.Levelnumber == 2) {
			if(this.gameObject.name.Equals("3")){

				point.SetActive(true);
				// Sorting order 10 draws the tool above the scene while it is held; OnMouseUp sets
				// it back to 6.
				this.GetComponent<SpriteRenderer>().sortingOrder=10;
				GameObject.Find("hand").GetComponent<Animator>().enabled=true;

				GameObject.Find ("2").GetComponent<Collider2D> ().enabled=false;
				GameObject.Find ("5").GetComponent<Collider2D> ().enabled=false;
				GameObject.Find ("4").GetComponent<Collider2D> ().enabled=false;

			}
			
			}
		if (SelectionScene.Levelnumber == 10) {
			if(this.gameObject.name.Equals("2")){
				
				point.SetActive(true);
				this.GetComponent<SpriteRenderer>().sortingOrder=10;
				
				GameObject.Find("hand").GetComponent<Animator>().enabled=true;
				
				GameObject.Find ("1").GetComponent<Collider2D> ().enabled=false;
				GameObject.Find ("3").GetComponent<Collider2D> ().enabled=false;
				GameObject.Find ("5").GetComponent<Collider2D> ().enabled=false;
				GameObject.Find ("4").GetComponent<Collider2D> ().enabled=false;
				
			}
			
		}
	}
	void OnMouseUp()
	{

		if (SelectionScene.Levelnumber == 2) {
			if(this.gameObject.name.Equals("3")){

				point.SetActive(false);
				// Releasing the tool snaps it back to a fixed local rest position, the same one
				// the completion cleanup uses.
				GameObject.Find ("3").transform.localPosition=new Vector2(-0.05f,-0.27f);
				this.GetComponent<SpriteRenderer>().sortingOrder=6;
			}
			
			}
		if (SelectionScene.Levelnumber == 10) {
			if(this.gameObject.name.Equals("2")){
				point.SetActive(false);
				GameObject.Find ("2").transform.localPosition=new Vector2(-0.01f,1.4f);
				this.GetComponent<SpriteRenderer>().sortingOrder=6;
			}
			
		}
		}
	void OnMouseDrag()
	{   
		GameObject selObj = dirtList[dirtno];
		if (PickerScript2.itemdrag) {
			// The item follows the cursor offset by +1 and -5 pixels; z = 10 is the distance from
			// the camera that ScreenToWorldPoint uses.
			selObj.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x+1, Input.mousePosition.y-5, 10));

		}
		
	}

	//################play music
     void OnTriggerEnter2D(Collider2D coll)
	{


		for (int i = 0; i < dirtList.Count; i++) {
			
			GameObject selObj = dirtList[i];
			GameObject dirtPoint = pointList[i];
			
			// Picks up only while nothing is carried, so a second item touched mid-carry is
			// ignored until the first is dropped.
			if (!itemdrag && coll.gameObject.name == selObj.name) {
				
				coll.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				dirtno = i;
				coll.gameObject.GetComponent<AudioSource> ().Play ();
				dirtPoint.SetActive (false);
				itemdrag = true;
				
			}
			// Clearing itemdrag on the first match stops later passes of the loop from counting
			// the same drop again.
			if (itemdrag && coll.gameObject.name == "hand") {
				itemdrag = false;
				dirtitemcount = dirtitemcount + 1;
				coll.gameObject.GetComponent<AudioSource> ().Play ();
				
				// With three items in dirtList, the third drop makes dirtitemcount 3, which
				// completes the task.
				if (dirtitemcount == dirtList.Count) {
					if(SelectionScene.Levelnumber==2){
						
						coll.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
						GameObject.Find ("hand").GetComponent<Animator> ().SetTrigger ("handanim2");
						GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = false;
						
						GameObject.Find ("3").GetComponent<dragscriptgenaric> ().isdraggging = false;
						GameObject.Find ("3").GetComponent<dragscriptgenaric> ().enabled = false;
						GameObject.Find ("3").transform.localPosition = new Vector2 (-0.05f, -0.27f);
						// Moves "dirtarr" to 2 units left of this object over 3 s.
						GameObject.Find ("dirtarr").AddComponent<CCMoveTo> ().create (new Vector2 (transform.position.x - 2f, transform.position.y), 3f, false);
						Destroy (GameObject.Find ("3").GetComponent<dragscriptgenaric> ());
						
						GameObject.Find ("2").GetComponent<Collider2D> ().enabled = true;
						GameObject.Find ("5").GetComponent<Collider2D> ().enabled = true;
						GameObject.Find ("4").GetComponent<Collider2D> ().enabled = true;
						dirtitemcount=0;
					}

					if(SelectionScene.Levelnumber==10){
						
						coll.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
						GameObject.Find ("hand").GetComponent<Animator> ().SetTrigger ("handanim2");
						GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = false;
						
						GameObject.Find ("2").GetComponent<dragscriptgenaric> ().isdraggging = false;
						GameObject.Find ("2").GetComponent<dragscriptgenaric> ().enabled = false;
						GameObject.Find ("2").transform.localPosition = new Vector2 (-0.01f, 1.4f);
						GameObject.Find ("webarr").AddComponent<CCMoveTo> ().create (new Vector2 (-3.47f, -0.44f), 2.5f, false);
						Destroy (GameObject.Find ("2").GetComponent<dragscriptgenaric> ());
						
						// On level 10 the used tool "2" stays disabled while the other four tools
						// are re-enabled.
						GameObject.Find ("2").GetComponent<Collider2D> ().enabled = false;
						GameObject.Find ("5").GetComponent<Collider2D> ().enabled = true;
						GameObject.Find ("4").GetComponent<Collider2D> ().enabled = true;
						GameObject.Find ("1").GetComponent<Collider2D> ().enabled = true;
						GameObject.Find ("3").GetComponent<Collider2D> ().enabled = true;
						dirtitemcount=0;
					}
					ShowStarParticle ();	
				}
	
			}
		
		}
		}
    void ShowStarParticle()
	{ 
		Instantiate(StarParticle, Vector2.zero , Quaternion.identity);

		StarParticle.GetComponent<AudioSource>().Play();

		nextgenralscript.nextcount=nextgenralscript.nextcount+1;
		if(nextgenralscript.nextcount==5)
		{
			GameObject.Find ("next").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("next").GetComponent<nextgenralscript> ().enabled = true;
			GameObject.Find ("next").GetComponent<BoxCollider2D> ().enabled = true;
		}
	}
}
