/*
 * Runs the cream-juice task in the same style, with one script serving several objects by name.
 * Dragging "4" onto "creampoint" opens a popup and locks all five numbered objects. Dropping any
 * one of the cups c-1, c-2 or c-3 onto this object locks all three cups and shows the machine.
 * Four seconds later, showfullglass hides the machine, shows the plate and tissue grids and the
 * finished drink, and sets flagcreamjuicedone. Pressing "close" hides the popup and unlocks the
 * objects; once that flag is set, it also locks "4" for good, relayers the drink and adds to
 * nextgenralscript.nextcount.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CreamJuiceScript : MonoBehaviour {

	// Use this for initialization
	public GameObject popup,point;
	public static bool flagcreamjuicedone;
	public GameObject platesgrid,tissuegrid,creamjuicedone;
	/// <summary>
	/// Static. It is false while the popup is open, so pressing or releasing "4" neither shows the
	/// marker nor snaps it back.
	/// </summary>
	public static bool flagcreamjuice=true;
	public GameObject StarParticle;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown(){
		
		if(flagcreamjuice)
		{
			if(gameObject.name.Equals("4"))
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
			GameObject.Find("4").GetComponent<dragscriptgenaric>().enabled=true;
			point.GetComponent<BoxCollider2D>().enabled=true;
			platesgrid.SetActive(false);
			tissuegrid.SetActive(false);
			flagcreamjuice=true;
			// Only showfullglass sets this flag. A close pressed before its four-second delay has
			// run skips this block.
			if(flagcreamjuicedone)
			{

				GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=false;
				GameObject.Find("4").GetComponent<dragscriptgenaric>().enabled=false;

				Destroy(GameObject.Find("4").GetComponent<dragscriptgenaric>());
				point.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("i3").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
				GameObject.Find("creamjuicedone").transform.localPosition=new Vector2(2.34f,1.86f);
				GameObject.Find("creamjuicedone").transform.localScale=new Vector2(0.7f,0.7f);
				// Sorting orders 4 and 5 place cj1 under cj2, cj3, the tissue and the plate.
				GameObject.Find("cj1").GetComponent<SpriteRenderer>().sortingOrder=4;
				GameObject.Find("cj2").GetComponent<SpriteRenderer>().sortingOrder=5;
				GameObject.Find("cj3").GetComponent<SpriteRenderer>().sortingOrder=5;
				GameObject.Find("creamjuicetissue").GetComponent<SpriteRenderer>().sortingOrder=5;
				GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().sortingOrder=5;
				ShowStarParticle();
				Destroy(point.GetComponent<BoxCollider2D>());

			}
		}
		
		
	}
	
	void OnMouseUp(){
		if(flagcreamjuice)
		{
			if(gameObject.name=="4")
			{
				point.SetActive(false);
				GameObject.Find("4").transform.localPosition=new Vector2(0f,-1.94f);
				
			}
		}
	}

	void showfullglass()
	{
		GameObject.Find("machine").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
		// GameObject.Find only returns active objects, so "creamgrid" must still be active when
		// this runs; this line then deactivates it.
		GameObject.Find("creamgrid").SetActive(false);
		tissuegrid.SetActive(true);
		platesgrid.SetActive(true);
		creamjuicedone.SetActive(true);


		GameObject.Find("glass-1").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
		GameObject.Find("glass-2").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);

		TissueScript.tissuevalue="b4";
		PlatesScript.value="b4";
		flagcreamjuicedone=true;



	}
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.name=="creampoint"){

			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			popup.SetActive(true);
			flagcreamjuice=false;
			point.SetActive(false);
			GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=false;
			// isdraggging is cleared and the drag script disabled before "4" is snapped to the
			// same rest position that OnMouseUp uses.
			GameObject.Find("4").GetComponent<dragscriptgenaric>().isdraggging=false;
			
			GameObject.Find("4").GetComponent<dragscriptgenaric>().enabled=false;
			GameObject.Find("4").transform.localPosition=new Vector2(0f,-1.94f);
			
		}
		
		// The first cup decides the choice. All three cup colliders are disabled so no second cup
		// can be placed, and the chosen cup is hidden and moved 1.5 units above this object.
		if(coll.gameObject.name=="c-1"||coll.gameObject.name=="c-2"||coll.gameObject.name=="c-3"){

			GetComponent<AudioSource>().Play();
			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			coll.gameObject.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			GameObject.Find("c-1").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("c-2").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("c-3").GetComponent<BoxCollider2D>().enabled=false;

			GameObject.Find("machine").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			coll.gameObject.transform.position=new Vector2(gameObject.transform.position.x,gameObject.transform.position.y+1.5f);
			Destroy(coll.gameObject.GetComponent<dragscriptgenaric>());
			// Invoke calls showfullglass by name after 4 seconds, so renaming that method stops
			// the glass from filling without a compile error.
			Invoke("showfullglass",4f);
		}
	}
	void ShowStarParticle()
	{
		// here always passing the same center position of screen
		Instantiate(this.StarParticle, Vector2.zero, Quaternion.identity);
		this.StarParticle.GetComponent<AudioSource> ().Play ();
		nextgenralscript.nextcount++;

		
		// Only a count of exactly 5 starts the characters sequence and hides "grid". If the count
		// goes past 5, nothing happens here.
		if (nextgenralscript.nextcount == 5) {
			
			GameObject.Find("characters").GetComponent<CharactersMoveScript>().enabled=true;
			GameObject.Find("grid").SetActive(false);
			
		}
	}
}
