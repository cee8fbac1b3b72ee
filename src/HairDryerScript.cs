/*
 * Drives the hair-drying task on levels 2 and 6, where the dryer is object "5" or "2"
 * respectively. Pressing the dryer activates "point" and sets the volume to 1, and releasing it
 * snaps it back and mutes it. Each "hairpoint" trigger lowers the value getOpacity reads from
 * rafhair. If that value is exactly -45 on release, the dryer is locked in place, the value is set
 * to -40, and showParticle awards a star.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


	public class HairDryerScript :CCLayer
	{
		public GameObject point;
		public GameObject rafhair;
		public GameObject StarParticle;
	
		// Use this for initialization
		void Start(){}
	// Update is called once per frame
		void Update (){}


		void OnMouseDown(){
			if(SelectionScene.Levelnumber == 2){
				if(gameObject.name.Equals ("5")) {
					point.SetActive(true); 
					GetComponent<AudioSource>().Play();
					GetComponent<AudioSource>().volume=1;
					if(getOpacity(point)>0.0f)
						{
						GetComponent<AudioSource>().Play();
						GetComponent<AudioSource>().volume=1;
					}
				}
			}
			if(SelectionScene.Levelnumber == 6){
				if(gameObject.name.Equals ("2")) {
					point.SetActive(true); 
					if(getOpacity(point)>0.0f)
					{
						GetComponent<AudioSource>().Play();
						GetComponent<AudioSource>().volume=1;
					}
				}
			}
		}


		void OnMouseUp() {
			if(SelectionScene.Levelnumber == 2){
				if(gameObject.name.Equals ("5")) {
					GameObject.Find("5").transform.localPosition= new Vector2(0.0f,-3.67f);
					point.SetActive(false);
					GetComponent<AudioSource>().volume=0;
				}
			}
			if(SelectionScene.Levelnumber == 6){
				if(gameObject.name.Equals ("2")) {
					GameObject.Find("2").transform.localPosition= new Vector2(0.0f,1.4f);
					point.SetActive(false);
					GetComponent<AudioSource>().volume=0;
				}
			}
			// This is an exact float match against the result of the 60-step decrements. If
			// getOpacity reads back what setOpacity wrote, a start of 75 becomes 15 and then -45.
			// Setting -40 afterwards keeps this branch from running on later releases.
			if(getOpacity(rafhair) == -45.0f){
				if(SelectionScene.Levelnumber == 2){
					GameObject.Find("5").transform.localPosition= new Vector2(0.0f,-3.67f);
					setOpacity(-40.0f, rafhair);
					point.SetActive(false);
					GameObject.Find("5").GetComponent<Collider2D>().enabled=false;
					GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled=false;
					Destroy(GameObject.Find("5").GetComponent<dragscriptgenaric>());
						point.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				}
				if(SelectionScene.Levelnumber == 6){
					GameObject.Find("2").transform.localPosition= new Vector2(0.0f,1.4f);
					setOpacity(-40.0f, rafhair);
					point.SetActive(false);
					GameObject.Find("2").GetComponent<Collider2D>().enabled=false;
					GameObject.Find("2").GetComponent<dragscriptgenaric>().enabled=false;
					Destroy(GameObject.Find("2").GetComponent<dragscriptgenaric>());
						point.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				}
				showParticle();	
			}
		}

		
		void OnTriggerEnter2D(Collider2D coll)
		{
			if( coll.gameObject.name == "hairpoint"){
				
				float currentopacity  = getOpacity(rafhair);                                   
				// Decrements stop once the value is 0 or less, so extra hits cannot push it past
				// the first non-positive value.
				if(currentopacity > 0.0f)
				{
					setOpacity(currentopacity-60,rafhair);
				}
				
			}
			
		}

		/// <summary>
		/// Gives the same reward as the other task scripts: the fifth increment of
		/// nextgenralscript.nextcount reveals "next".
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
