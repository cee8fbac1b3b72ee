/*
 * Handles feeding. A dragged object whose name matches one of the first three itemList entries is
 * frozen when it enters this trigger, animated, and counted in the static eatingcount. After the
 * third match, it unlocks that level's numbered colliders, resets the count and awards a star
 * through ShowStarParticle.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

	public class EatingScript:MonoBehaviour
	{
		public GameObject StarParticle;
		public List<GameObject> itemList;
		public static int eatingcount=0;
		// Use this for initialization
		void Start () {}
	// Update is called once per frame
		void Update () {}

		void OnTriggerEnter2D(Collider2D coll)
		{
			// Only indexes 0 to 2 are read, so itemList needs at least three entries or the lookup
			// throws.
			for(int i=0;i<3;i++)
			{
				if( coll.gameObject.name == itemList[i].name)
				{
					coll.gameObject.GetComponent<Animator>().enabled=(true);
					coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
					coll.gameObject.GetComponent<dragscriptgenaric>().isdraggging=false;
					coll.gameObject.GetComponent<dragscriptgenaric>().enabled=false;
					coll.gameObject.GetComponent<AudioSource>().Play ();
					eatingcount++;
					GameObject.Find("eatinghand").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
				}
				// This check sits inside the loop, but both branches reset eatingcount to 0, so
				// the third match triggers the reward just once.
				if(eatingcount==3)
				{
					if(SelectionScene.Levelnumber ==10)
					{
						GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;   
						GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;  
						GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;  
						GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;  
						eatingcount=0;	                                   
					}
					else{
						GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;   
						GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;   
						GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;  
						GameObject.Find("tableplate").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);	
						eatingcount=0;
					}
					ShowStarParticle();
				}
				
			}
			
		}
		/// <summary>
		/// Gives the same reward as the other task scripts: the fifth increment of
		/// nextgenralscript.nextcount shows and enables "next".
		/// </summary>
		void ShowStarParticle()
		{
			Instantiate(StarParticle,new Vector2(0,0),Quaternion.identity);
			StarParticle.GetComponent<AudioSource> ().Play ();
			nextgenralscript.nextcount++;
			if(nextgenralscript.nextcount == 5){
				GameObject.Find("next").GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
				GameObject.Find("next").GetComponent<BoxCollider2D>().enabled =true;
				GameObject.Find("next").GetComponent<nextgenralscript>().enabled=true;
			}

		}

	}
