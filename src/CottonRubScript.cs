/*
 * Drives a cotton-rubbing step in levels 3, 6 and 9, where the object named "2", "5" or "3" is
 * that level's cotton piece and the same script also sits on a "close" button. Dragging the cotton
 * shows "woundpoint", releasing snaps it back, and touching "bodywound" opens the popup and leaves
 * only the cotton clickable. Each contact with "wound" then plays its sound and lowers its opacity
 * by 60 until the value reads -45, which closes the popup, removes the cotton's drag script and
 * calls showParticle. The static flag carries the popup state between mouse and trigger handlers
 * on every instance.
 */
using UnityEngine;

public class CottonRubScript : CCLayer
{
	/// <summary>
	/// Panel opened on reaching "bodywound" and closed by the "close" button or by finishing the
	/// rub.
	/// </summary>
	public GameObject popup;
	/// <summary>
	/// Static, so every instance shares it: true while no popup is open, false from the "bodywound"
	/// contact until close or completion.
	/// </summary>
	public static bool flagcottonpopup=true;
    /// <summary>
    /// Prefab cloned for the reward effect; its own AudioSource is played as the completion sound.
    /// </summary>
    public GameObject StarParticle;
	void Start () {
	
	}
	void Update () {
	
	}

	/// <summary>
	/// Only the instance that is the current level's cotton or the "close" button reacts; any other
	/// name or level falls through.
	/// </summary>
	void OnMouseDown()
	{
		if(SelectionScene.Levelnumber == 3 && gameObject.name.Equals("2") )
		{
			// Order 20 keeps the dragged cotton above the scene while held; 6 is the resting order
			// restored later.
			GetComponent<SpriteRenderer>().sortingOrder=20;
			if(flagcottonpopup==true)
			{
				// Alpha 255/255 is 1, so the wound marker shows fully only while no popup is open.
				GameObject.Find("woundpoint").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,(255.0f/255.0f));
			}
		}
		
		if(SelectionScene.Levelnumber == 6 && gameObject.name.Equals("5"))
		{
			GetComponent<SpriteRenderer>().sortingOrder=20;
			if(flagcottonpopup==true)
			{
				GameObject.Find("woundpoint").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,(255.0f/255.0f));
			}
		}
		
		if(SelectionScene.Levelnumber == 9 && gameObject.name.Equals("3"))
		{
			GetComponent<SpriteRenderer>().sortingOrder=20;
			if(flagcottonpopup==true)
			{
				GameObject.Find("woundpoint").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,(255.0f/255.0f));
			}
		}
        // Closing restores colliders on all five tools and "bodywound", so the player may trigger
        // the popup again; GameObject.Find only sees active objects, so each must be active.
        if (gameObject.name.Equals("close"))
        {


            popup.SetActive(false);
            GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("bodywound").GetComponent<BoxCollider2D>().enabled = true;
            flagcottonpopup = true;
            {
                // Returns the cotton to the same resting spot and order that OnMouseUp uses.
                if (SelectionScene.Levelnumber == 3)
                {
                    GameObject.Find("2").GetComponent<SpriteRenderer>().sortingOrder = 6;
                    GameObject.Find("2").transform.localPosition = new Vector2(-0.01f, 1.49f);
                }

                if (SelectionScene.Levelnumber == 6)
                {
                    GameObject.Find("5").GetComponent<SpriteRenderer>().sortingOrder = 6;
                    GameObject.Find("5").transform.localPosition = new Vector2(0f, -3.58f);
                }

                if (SelectionScene.Levelnumber == 9)
                {
                    GameObject.Find("3").GetComponent<SpriteRenderer>().sortingOrder = 6;
                    GameObject.Find("3").transform.localPosition = new Vector2(-0.01f, -0.19f);
                }
            }
        }
        



	}



	/// <summary>
	/// With no popup open, releasing snaps the cotton home and hides the marker (alpha 0); during
	/// the popup it just silences the wound sound so it stops when the finger lifts.
	/// </summary>
	void OnMouseUp()
	{
		if(flagcottonpopup==true)
		{
			if(SelectionScene.Levelnumber == 3 && gameObject.name.Equals("2"))
			{
				GetComponent<SpriteRenderer>().sortingOrder=6;
				transform.localPosition = new Vector2(-0.01f,1.49f);
				GameObject.Find("woundpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f, (0.0f/255.0f));
			}
			
			if(SelectionScene.Levelnumber == 6  &&  gameObject.name.Equals("5"))
			{
				GetComponent<SpriteRenderer>().sortingOrder=6;
				transform.localPosition = new Vector2(0f,-3.58f);
				GameObject.Find("woundpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f, (0.0f/255.0f));
			}
			
			if(SelectionScene.Levelnumber == 9 && gameObject.name.Equals("3"))
			{
				GetComponent<SpriteRenderer>().sortingOrder=6;
				transform.localPosition = new Vector2(-0.01f,-0.19f);
				GameObject.Find("woundpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f, (0.0f/255.0f));
			}
		}

		else
		{
			if(SelectionScene.Levelnumber == 3 && gameObject.name.Equals("2"))
			{
				GameObject.Find("wound").GetComponent<AudioSource>().volume = 0f;
			}
			
			if(SelectionScene.Levelnumber == 6 && gameObject.name.Equals("5"))
			{
				GameObject.Find("wound").GetComponent<AudioSource>().volume = 0f;
			}
			
			if(SelectionScene.Levelnumber == 9 && gameObject.name.Equals("3"))
			{
				GameObject.Find("wound").GetComponent<AudioSource>().volume = 0f;
			}
		}
	}


	/// <summary>
	/// Handles both stages for the current level: first "bodywound" opens the popup, then repeated
	/// "wound" contacts rub it down.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll) 
	{
		if(SelectionScene.Levelnumber == 3)
		{
			if (coll.gameObject.name == "bodywound") 
			{

				GameObject.Find("woundpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f, (0.0f/255.0f));
				flagcottonpopup = false;
				// Turning off the body collider stops the popup from reopening on later overlaps.
				coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				popup.SetActive (true);


				// Only the level's cotton ("2" here) stays clickable while the popup is up.
				GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = true;
				GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = false;

			}


			if (coll.gameObject.name=="wound") 
			{
				coll.gameObject.GetComponent<AudioSource> ().Play ();
				// Volume 0.5 while touching; OnMouseUp sets it to 0 on release.
				coll.gameObject.GetComponent<AudioSource> ().volume = 0.5f;


				// getOpacity and setOpacity come from CCLayer. If getOpacity returns what
				// setOpacity last set, a start of 255 goes 195, 135, 75, 15, -45 over five
				// contacts and the sixth contact finishes.
				float op = getOpacity (coll.gameObject);
				if(op>0.0f)
				{
					// Values at zero or below other than -45 match neither branch, so nothing
					// changes.
					setOpacity (op-60f, coll.gameObject);
				}

				else if(op==-45f)
				{
					// Finishing disables the wound, hides the popup and "bodywound", and
					// re-enables every tool except the used cotton.
					coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					popup.SetActive (false);
					GameObject.Find("bodywound").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,(0f/255.0f));
					GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = false;
					GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = true;

					// The drag script is disabled and its drag flag cleared before Destroy,
					// because Destroy takes effect only at the end of the frame.
					GameObject.Find("2").GetComponent<dragscriptgenaric>().enabled = false;
					GameObject.Find("2").GetComponent<dragscriptgenaric>().isdraggging = false;
					Destroy(GameObject.Find("2").GetComponent<dragscriptgenaric>());
					
					GameObject.Find("2").GetComponent<SpriteRenderer>().sortingOrder=6;
					GameObject.Find("2").transform.localPosition = new Vector2(-0.01f,1.49f);
					// Resetting the flag lets OnMouseUp and OnMouseDown on other tools behave as
					// outside a popup again.
					flagcottonpopup = true;
                    showParticle();
				}
			}
		}


		if(SelectionScene.Levelnumber == 6)
		{
			// Same flow as level 3 with object "5" as the cotton and resting at (0, -3.58).
			if (coll.gameObject.name == "bodywound") 
			{
				GameObject.Find("woundpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f, (0.0f/255.0f));
				flagcottonpopup = false;
				coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				popup.SetActive (true);
				
				GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = true;
				GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = false;				
			}
			
			
			// Same rub countdown and completion steps as level 3, applied to object "5".
			if (coll.gameObject.name=="wound") 
			{

				coll.gameObject.GetComponent<AudioSource> ().Play ();
				coll.gameObject.GetComponent<AudioSource> ().volume = 0.5f;


				float op = getOpacity (coll.gameObject);
				if(op>0.0f)
				{
					setOpacity (op-60f, coll.gameObject);
				}
				
				else if(op==-45.0f)
				{
					coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					popup.SetActive (false);
					GameObject.Find("bodywound").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,(0f/255.0f));
					GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = false;
					GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = true;
					
					GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled = false;
					GameObject.Find("5").GetComponent<dragscriptgenaric>().isdraggging = false;
					Destroy(GameObject.Find("5").GetComponent<dragscriptgenaric>());
					
					GameObject.Find("5").GetComponent<SpriteRenderer>().sortingOrder=6;
					GameObject.Find("5").transform.localPosition = new Vector2(0f,-3.58f);
					flagcottonpopup =true;
                    showParticle();
				}
			}

		}
		

		if(SelectionScene.Levelnumber == 9)
		{
			// Level 9 uses object "3" as the cotton, resting at (-0.01, -0.19).
			if (coll.gameObject.name == "bodywound") 
			{
				GameObject.Find("woundpoint").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f, (0.0f/255.0f));
				flagcottonpopup = false;
				coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				popup.SetActive (true);
				
				GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = true;
				GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = false;
				
				
			}
			
			
			// Same rub countdown and completion steps as level 3, applied to object "3".
			if (coll.gameObject.name=="wound")
			{
				coll.gameObject.GetComponent<AudioSource> ().Play ();
				coll.gameObject.GetComponent<AudioSource> ().volume = 0.5f;


				float op = getOpacity (coll.gameObject);
				if(op>0.0f)
				{
					setOpacity (op-60f, coll.gameObject);
				}
				
				else if(op==-45.0f)
				{
					coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
					popup.SetActive (false);
					GameObject.Find("bodywound").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,(0f/255.0f));
					GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = true;
					GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = false;
					GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = true;
					
					GameObject.Find("3").GetComponent<dragscriptgenaric>().enabled = false;
					GameObject.Find("3").GetComponent<dragscriptgenaric>().isdraggging = false;
					Destroy(GameObject.Find("3").GetComponent<dragscriptgenaric>());
					
					GameObject.Find("3").GetComponent<SpriteRenderer>().sortingOrder=6;
					GameObject.Find("3").transform.localPosition = new Vector2(-0.01f,-0.19f);
					flagcottonpopup =true;
                    showParticle();
				}
			}
			
		}
		
	}

    /// <summary>
    /// Called once per finished rub; it also advances the shared counter that unlocks "next".
    /// </summary>
    public void showParticle()
    {
        // The clone spawns at the world origin with no rotation and is never kept in a reference
        // here.
        Instantiate(StarParticle, Vector2.zero, Quaternion.identity);
        // Plays the sound on the prefab asset itself, not on the spawned clone.
        StarParticle.GetComponent<AudioSource>().Play();

        nextgenralscript.nextcount++;
        // Equality means the unlock happens once, exactly when the count reaches 5; counts above 5
        // do nothing here.
        if (nextgenralscript.nextcount == 5)
        {
            // Full alpha, collider and script together make "next" visible and clickable.
            GameObject.Find("next").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("next").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("next").GetComponent<nextgenralscript>().enabled = true;
        }
    }
}
