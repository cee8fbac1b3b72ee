/*
 * Handles a matching task. Each slot with this script accepts the dragged object of the same name,
 * snaps it into place and counts it in the static itemscount. Clicking the level's opener ("2" on
 * level 2, "1" on levels 3 and 6, "4" on level 10) disables the other numbered objects and shows
 * the popup or the "shoepoint" target. On levels 3 and 6, dropping "1" on "shoepoint" opens the
 * popup. When itemscount reaches noofitems, flagbtnclick turns the opener clicks off,
 * level-specific objects unlock, and disablePopup swaps the popup for the table a second later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemsMatchScript : MonoBehaviour {
	/// <summary>
	/// This count is static and shared by every slot, while noofitems is set per instance. With
	/// noofitems 3, the third matched item triggers completion on whichever slot receives it.
	/// </summary>
	public static int itemscount;
	/// <summary>
	/// This static flag gates only the opener clicks in OnMouseDown, and it is cleared on
	/// completion.
	/// </summary>
	public static bool flagbtnclick=true;
	public int noofitems=0;
	
	public GameObject popup;
	/// <summary>
	/// Set true on completion for levels 2 and 10, but not read in this class.
	/// </summary>
	public static bool flageating;
	public GameObject table;
	public GameObject StarParticle;

	// Use this for initialization
	void Start () {}

// Update is called once per frame
	void Update () {
	}
	void OnMouseDown() {

		if(flagbtnclick == true) {



			if(gameObject.name=="2"&&SelectionScene.Levelnumber==2) {
				popup.SetActive(true);
				GameObject.Find("3").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("5").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("4").GetComponent<Collider2D>().enabled=false;
			}
			else if(gameObject.name=="1"&&SelectionScene.Levelnumber==3){
				GameObject.Find("2").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("3").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("4").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("5").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("shoepoint").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);

			}
			else if(gameObject.name=="1"&&SelectionScene.Levelnumber==6){
				GameObject.Find("2").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("3").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("4").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("5").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("shoepoint").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
				
			}

			else 	if(gameObject.name=="4"&&SelectionScene.Levelnumber==10) {
				popup.SetActive(true);
				GameObject.Find("2").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("3").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("1").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("5").GetComponent<Collider2D>().enabled=false;
			}
		}
		
		// This check sits outside the flagbtnclick gate, so a "close" object can still hide the
		// popup after completion.
		if(gameObject.name.Equals ("close")) {
			popup.SetActive(false);
			if(SelectionScene.Levelnumber==3){
				GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
				GameObject.Find("2").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("3").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("4").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("5").GetComponent<Collider2D>().enabled=true;
			}
			if(SelectionScene.Levelnumber==6){
				GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
				GameObject.Find("2").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("3").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("4").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("5").GetComponent<Collider2D>().enabled=true;
			}
			if(SelectionScene.Levelnumber==10){
				GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
				GameObject.Find("2").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("3").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("4").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("5").GetComponent<Collider2D>().enabled=true;
			}
		}
	}



	void OnMouseUp(){
		if(gameObject.name=="1"&&SelectionScene.Levelnumber==3){
			GameObject.Find("1").transform.localPosition= new Vector2(0.0f,3.28f);
			GameObject.Find("shoepoint").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
		}
		if(gameObject.name=="1"&&SelectionScene.Levelnumber==6){
			GameObject.Find("1").transform.localPosition= new Vector2(0.0f,3.28f);
			GameObject.Find("shoepoint").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(SelectionScene.Levelnumber==3 || SelectionScene.Levelnumber==6){
			print("in Scene3");
			// Reaching the shoe target opens the popup and returns "1" to its start position. It
			// also disables the collider of "1" and clears isdraggging.
			if( coll.gameObject.name == ("shoepoint"))
			{
				popup.SetActive(true);
				GameObject.Find("1").transform.localPosition= new Vector2(0.0f,3.28f);
				GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=false;
				GameObject.Find("1").GetComponent<dragscriptgenaric>().isdraggging=false;
			}
		}
		// A slot accepts only the object whose name equals its own, which pairs slots and items by
		// name.
		if( coll.gameObject.name == (gameObject.name))
		{
			// Switching off the item's collider stops it from entering this or any other trigger
			// again.
			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			coll.GetComponent<dragscriptgenaric>().enabled=false;
			coll.GetComponent<dragscriptgenaric>().isdraggging=false;
			coll.transform.position= this.gameObject.transform.position;
			coll.gameObject.GetComponent<AudioSource>().Play();
			if(SelectionScene.Levelnumber==2){
				GameObject.Find("eatinghand").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
			}
		
			Debug.Log("in collison");
			itemscount++;
			// Because this uses == rather than >=, completion runs only on the increment that
			// makes itemscount equal noofitems.
			if (itemscount==noofitems)
			{

				flagbtnclick=false;


				if(SelectionScene.Levelnumber==2)
				{
					GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=false;
					GameObject.Find("eatinghand").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
					flageating=true;
					
				}
				else if(SelectionScene.Levelnumber==3 || SelectionScene.Levelnumber==6){
					GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=false;
					GameObject.Find("sh3").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
					GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;
					Destroy(GameObject.Find("1").GetComponent<dragscriptgenaric>());
					showParticle();
				}
				else if(SelectionScene.Levelnumber==10){
					GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=false;
					GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;
					flageating=true;
				}
				
				// The one-second delay keeps the popup visible until disablePopup activates the
				// table and hides the popup. Invoke calls it by its name string.
				Invoke("disablePopup",1);
				
			}
		}

	}
	void disablePopup()
	{
		table.SetActive(true);
		popup.SetActive(false);

	}

	/// <summary>
	/// Gives the same reward as the other task scripts: the fifth increment of
	/// nextgenralscript.nextcount shows and enables "next".
	/// </summary>
	public void showParticle()
	{
		Instantiate(StarParticle,new Vector2(0,0),Quaternion.identity);
		StarParticle.GetComponent<AudioSource> ().Play ();
		nextgenralscript.nextcount++;
		if(nextgenralscript.nextcount == 5)
		{
			GameObject.Find("next").GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
			GameObject.Find("next").GetComponent<BoxCollider2D>().enabled =true ;
			GameObject.Find("next").GetComponent<nextgenralscript>().enabled=true;
		}

	}
}
