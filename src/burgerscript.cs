/*
 * Runs the burger task, with one script serving several objects by branching on gameObject.name.
 * Dragging "2" onto "burgerpoint" opens a popup and locks all five numbered objects. Inside the
 * popup, dropping bi2, bi3 and bi4 onto this object stacks them, and the third shows the plate and
 * tissue grids and the finished burger. Pressing "close" hides the popup and unlocks everything;
 * if the burger was finished, it also locks "2" for good, relayers the finished burger and adds to
 * nextgenralscript.nextcount.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class BurgerScript : MonoBehaviour {

	// Use this for initialization
	public GameObject popup,point,platesgrid,tissuegrid,burgerdone;
	/// <summary>
	/// Static. It is false while the popup is open, which stops "2" from showing its marker or
	/// snapping back on release.
	/// </summary>
	public static bool flagburger=true;
	public static int burgercount;
	public GameObject StarParticle;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){

		if(flagburger)
		{
		if(gameObject.name.Equals("2"))
		{


			point.SetActive(true);
		} 
		}
		if(gameObject.name.Equals("close"))
		{
			popup.SetActive(false);
			GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("2").GetComponent<dragscriptgenaric>().enabled=true;
			point.GetComponent<BoxCollider2D>().enabled=true;
			platesgrid.SetActive(false);
			tissuegrid.SetActive(false);
			flagburger=true;
			// A burgercount still at 3 means all pieces were placed. Resetting it keeps a later
			// close from running this block again unless pieces are placed again.
			if(burgercount==3)
			{
				burgercount=0;
				GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=false;
				GameObject.Find("2").GetComponent<dragscriptgenaric>().enabled=false;

				Destroy(GameObject.Find("2").GetComponent<dragscriptgenaric>());
				point.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("i4").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("burgerdone").transform.localPosition=new Vector2(-0.45f,-1.43f);
				GameObject.Find("burgerdone").transform.localScale=new Vector2(0.7f,0.7f);
				// Sorting orders 4 to 8 layer the plate and tissue under the burger parts bd1 to
				// bd5.
				GameObject.Find("bd1").GetComponent<SpriteRenderer>().sortingOrder=5;
				GameObject.Find("bd2").GetComponent<SpriteRenderer>().sortingOrder=6;
				GameObject.Find("bd3").GetComponent<SpriteRenderer>().sortingOrder=7;
				GameObject.Find("bd4").GetComponent<SpriteRenderer>().sortingOrder=7;
				GameObject.Find("bd5").GetComponent<SpriteRenderer>().sortingOrder=8;
				GameObject.Find("burgertissue").GetComponent<SpriteRenderer>().sortingOrder=4;
				GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().sortingOrder=4;


				ShowStarParticle();
				Destroy(point.GetComponent<BoxCollider2D>());

			}
		}


	}

	void OnMouseUp(){
		if(flagburger)
		{
		if(gameObject.name=="2")
		{
			point.SetActive(false);
			GameObject.Find("2").transform.localPosition=new Vector2(-0.01f,1.44f);
			
		}
		}
	}
	void OnTriggerEnter2D(Collider2D coll){
		// The marker's collider is disabled first, so this fires once. Then "2" is frozen by
		// clearing isdraggging and disabling its drag script, and it is snapped to the same rest
		// position that OnMouseUp uses.
		if(coll.gameObject.name=="burgerpoint"){
			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			popup.SetActive(true);
			flagburger=false;
			point.SetActive(false);
			GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("2").GetComponent<dragscriptgenaric>().isdraggging=false;

			GameObject.Find("2").GetComponent<dragscriptgenaric>().enabled=false;
			GameObject.Find("2").transform.localPosition=new Vector2(-0.01f,1.44f);

			
		}

		// Only bi2, bi3 and bi4 are counted; bi1 and bi5 are simply hidden at the third. Each
		// placed piece snaps to this object's position and loses its drag script.
		if(coll.gameObject.name=="bi2"||coll.gameObject.name=="bi3"||coll.gameObject.name=="bi4"){

			GetComponent<AudioSource>().Play();
			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			coll.gameObject.transform.position=new Vector2(gameObject.transform.position.x,gameObject.transform.position.y);
			Destroy(coll.gameObject.GetComponent<dragscriptgenaric>());
			burgercount++;
			if(burgercount==3)
			{

				GameObject.Find("bi1").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("bi2").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("bi3").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("bi4").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("bi5").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);

				platesgrid.SetActive(true);
				tissuegrid.SetActive(true);
				PlatesScript.value="b2";
				TissueScript.tissuevalue="b2";
				burgerdone.SetActive(true);
			}
		}
	}
	void ShowStarParticle()
	{
		// here always passing the same center position of screen
		Instantiate(this.StarParticle, Vector2.zero, Quaternion.identity);
		this.StarParticle.GetComponent<AudioSource> ().Play ();
		nextgenralscript.nextcount++;

		
		// Whichever task raises the shared count to exactly 5 starts CharactersMoveScript on
		// "characters" and deactivates "grid".
		if (nextgenralscript.nextcount == 5) {
			
			GameObject.Find("characters").GetComponent<CharactersMoveScript>().enabled=true;
			GameObject.Find("grid").SetActive(false);
			
		}
	}
}
