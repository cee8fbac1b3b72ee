/*
 * Runs a level-4 drag-and-drop task. Dragging object "2" onto the "basketpoint" marker opens a
 * popup, and each listed item that then enters this object's trigger is counted until noofitems is
 * reached. The handlers branch on gameObject.name and on the entering collider's name, so one
 * script can serve both the dragged object and the drop target. Finishing locks "2", unlocks the
 * other numbered objects and adds one to the shared nextgenralscript.nextcount.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BasketScript : MonoBehaviour {
	public List<GameObject> itemsList;
	/// <summary>
	/// Static, so every BasketScript shares it, and this class never resets it. Completion needs it
	/// to equal noofitems exactly.
	/// </summary>
	public static int basketcount=0;
	public int noofitems;
	public GameObject popup;
	public GameObject StarParticle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// Pressing "2" shows the drop marker at full alpha and turns off the other four numbered
		// colliders, so only "2" can be dragged.
		if(gameObject.name=="2"&&SelectionScene.Levelnumber==4)
		{
			GameObject.Find("basketpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			GameObject.Find("1").GetComponent<Collider2D>().enabled=false;
			GameObject.Find("3").GetComponent<Collider2D>().enabled=false;
			GameObject.Find("4").GetComponent<Collider2D>().enabled=false;
			GameObject.Find("5").GetComponent<Collider2D>().enabled=false;

		}

	}

	void OnMouseUp(){
		if(gameObject.name=="2"&&SelectionScene.Levelnumber==4)
		{
			GameObject.Find("basketpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
			// Releasing hides the marker again and snaps "2" back to its rest position.
			GameObject.Find("2").transform.localPosition=new Vector2(-0.01f,1.54f);

		}

	}

	void OnTriggerEnter2D(Collider2D coll){
		if(SelectionScene.Levelnumber==4)
		{
			if(coll.gameObject.name=="basketpoint")
			{
				GameObject.Find("2").GetComponent<Collider2D>().enabled=false;
				GameObject.Find("2").GetComponent<dragscriptgenaric>().enabled=false;

				popup.SetActive(true);
				GameObject.Find("basketpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);

			}

			// Items are matched by name against itemsList. Each match disables its collider and
			// destroys its dragscriptgenaric, so an item counts once. For example, with noofitems
			// 3, the third matched item closes the popup and finishes the task.
			for (int i = 0; i < itemsList.Count; i++) {
				if (coll.gameObject.name == itemsList[i].name) {
					coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					coll.gameObject.GetComponent<AudioSource> ().Play ();

					Destroy (coll.gameObject.GetComponent<dragscriptgenaric> ());
					basketcount++;
					if (basketcount == noofitems)
					{
						popup.SetActive(false);
						GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
						GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
						GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
						GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;
						GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=false;
						Destroy(GameObject.Find("2").GetComponent<dragscriptgenaric>());
						GameObject.Find("dirty-clothes").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
						showParticle();
					}
				}
			}
		}
	}
		

	public void showParticle()
	{
		// here always passing the same center position of screen
		Instantiate(this.StarParticle, Vector2.zero, Quaternion.identity);
		this.StarParticle.GetComponent<AudioSource> ().Play ();
		nextgenralscript.nextcount++;

		
		if (nextgenralscript.nextcount == 5) {
			GameObject.Find("next").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			GameObject.Find("next").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("next").GetComponent<nextgenralscript>().enabled=true;

		}
	}
}
