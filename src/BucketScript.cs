/*
 * Runs a drag-the-bucket step. Pressing object "1" hides the "buckethand" hint and plays a sound,
 * and releasing it snaps it back. When "1" enters this trigger, a timed chain starts:
 * OnTriggerEnter2D swaps "1" for the animated "bucket2" and splash, makeBucketVisisble runs a
 * second later, and hideWaterSplash follows 0.1 seconds after that, unlocks "2" to "5" and calls
 * showParticle. Clearing the static flagbucket stops both mouse handlers from acting again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;



	public class BucketScript:MonoBehaviour
	{
		public GameObject StarParticle;
		public static int scene2count;
		/// <summary>
		/// Static, so every BucketScript instance in the scene shares it; it is set false in
		/// OnTriggerEnter2D.
		/// </summary>
		public static bool flagbucket=true;
		// Use this for initialization
		void Start () {}
	// Update is called once per frame
		void Update () {}

		void OnMouseDown()
		{
			if(flagbucket==true) {
				if(gameObject.name.Equals("1")) {
					// Alpha 0 makes the hint fully transparent while the bucket is held, and
					// OnMouseUp restores alpha 1.
					GameObject.Find("buckethand").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
					GetComponent<AudioSource>().Play();                            
				}                                               
			}                                        
		}

		void OnMouseUp()
		{
			if(flagbucket==true) {
				if(gameObject.name.Equals("1")) {
					GameObject.Find("buckethand").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
					GameObject.Find("1").transform.localPosition= new Vector2(0.0f,3.28f);
				}
			}
		}

		void makeBucketVisisble()
		{
			GameObject.Find("1").GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
			GameObject.Find("1").transform.localPosition= new Vector2(0.0f,3.28f);
			GameObject.Find("bucket2").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			GameObject.Find("eye-close").GetComponent<Animator>().enabled=(true);
			// Invoke finds the method by its name string, so renaming hideWaterSplash would break
			// this call without a compile error.
			Invoke("hideWaterSplash",0.1f);	                                
		}
		void hideWaterSplash()
		{
			// GameObject.Find returns only active objects, so after this line "water-splash" can
			// no longer be found by name.
			GameObject.Find("water-splash").SetActive(false);
			// With its drag component gone, "1" stays at the position makeBucketVisisble restored.
			Destroy(GameObject.Find("1").GetComponent<dragscriptgenaric>());
			GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;
			if(SelectionScene.Levelnumber ==9){
				GameObject.Find("sleeplips").SetActive(false);
				GameObject.Find("smile1").GetComponent<SpriteRenderer>().color =new Color(1,1,1,1);
			}
			showParticle();
		}

		void OnTriggerEnter2D(Collider2D coll)
		{
			if( coll.gameObject.name == ("1"))
			{
				coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
				GameObject.Find("buckethand").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				flagbucket=false;
				GameObject.Find("1").GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
				GameObject.Find("bucket2").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				GameObject.Find("bucket2").GetComponent<Animator>().enabled=(true);
				GameObject.Find("water-splash").GetComponent<Animator>().enabled=(true);
				Invoke("makeBucketVisisble",1);

			}
			
		}
		public void showParticle()
		{
			Instantiate(StarParticle,new Vector2(0,0),Quaternion.identity);
			StarParticle.GetComponent<AudioSource> ().Play ();
			// Each finished task in any of the task scripts adds one to the static
			// nextgenralscript.nextcount. The fifth increment shows and enables the "next" object.
			nextgenralscript.nextcount++;
			if(nextgenralscript.nextcount == 5){
				GameObject.Find("next").GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
				GameObject.Find("next").GetComponent<BoxCollider2D>().enabled =true ;
				GameObject.Find("next").GetComponent<nextgenralscript>().enabled=true;
			}
		}

}
