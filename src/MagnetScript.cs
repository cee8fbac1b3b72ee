/*
 * Drives a level-4 magnet task. Pressing object "5" shows a marker and locks the other numbered
 * objects. Each listed item that enters its trigger is marked picked, and after that it follows
 * the pointer while "5" is dragged. When every item is picked, the items are hidden, "5" is parked
 * and locked, the other objects are unlocked, and a star particle adds to the shared
 * nextgenralscript.nextcount.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class MagnetScript : MonoBehaviour {

	// Use this for initialization
	public List<GameObject> itemsList;
	public List<GameObject> pointList;


	public GameObject point;
	public static bool magnetdrag=false;
	/// <summary>
	/// Parallel to itemsList and filled with 0 in Start. An entry of 1 marks that item as picked.
	/// </summary>
	List<int> checkList=new List<int>();
	public static int needlecount;
	public GameObject StarParticle;

	void Start () {
		for(int i=0;i<itemsList.Count;i++)
		{
			checkList.Add(0);
		}
	}
	void OnMouseDown(){
		if(SelectionScene.Levelnumber==4 && gameObject.name.Equals("5")){
			point.SetActive(true);
			gameObject.GetComponent<SpriteRenderer>().sortingOrder=10;
			GameObject.Find("1").GetComponent<Collider2D>().enabled=false;
			GameObject.Find("2").GetComponent<Collider2D>().enabled=false;
			GameObject.Find("4").GetComponent<Collider2D>().enabled=false;
			GameObject.Find("3").GetComponent<Collider2D>().enabled=false;

		}



	}

	void OnMouseDrag()
	{
		for(int i=0;i<itemsList.Count;i++)
		{
			GameObject item=itemsList[i];
			if(checkList[i]==1 && magnetdrag)
			{
				item.GetComponent<SpriteRenderer>().sortingOrder=20;
				// Picked items trail the pointer by a small screen offset, at depth 10 from the
				// camera. They draw at order 20, above the magnet's order of 10.
				item.transform.position=Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x+1,Input.mousePosition.y-5,10f));
			} 
		} 
	}
	void OnTriggerEnter2D(Collider2D coll){

		// pointList is read with the same index i, so it needs at least as many entries as
		// itemsList. Unlike the mouse handlers, this handler does not check the level.
		for (int i = 0; i < itemsList.Count; i++) {
			GameObject marker = pointList [i];
			if (coll.gameObject.name == itemsList [i].name) {
				coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				coll.gameObject.GetComponent<AudioSource> ().Play ();
				checkList[i] = 1; // 1 for picked items
				marker.SetActive (false);
				needlecount++;
				magnetdrag=true;
				// For example, with three items, the third pick makes needlecount 3. That ends the
				// task and resets the static count to 0.
				if(needlecount==itemsList.Count)
				{
					for(int j=0;j<itemsList.Count;j++)
					{
						itemsList[j].SetActive(false);
					}


				GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=false;
				GameObject.Find("5").GetComponent<dragscriptgenaric>().isdraggging=false;
				GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled=false;
				GameObject.Find("5").transform.localPosition=new Vector2(0f,-3.7f);
				Destroy(GameObject.Find("5").GetComponent<dragscriptgenaric>());
				GameObject.Find("1").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("2").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("3").GetComponent<Collider2D>().enabled=true;
				GameObject.Find("4").GetComponent<Collider2D>().enabled=true;
					needlecount=0;
					ShowStarParticle();
				}
			}
		}



	}
	void ShowStarParticle()
	{
		// here always passing the same center position of screen
		Instantiate(this.StarParticle, Vector2.zero, Quaternion.identity);
		this.StarParticle.GetComponent<AudioSource> ().Play ();
		nextgenralscript.nextcount++;

		
		// Only a count of exactly 5 reveals "next". A count that goes past 5 does nothing here.
		if (nextgenralscript.nextcount == 5) {
			GameObject.Find("next").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			GameObject.Find("next").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("next").GetComponent<nextgenralscript>().enabled=true;
			
		}
	}
	// Update is called once per frame
	void Update () {
	
	}






}
