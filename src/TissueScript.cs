/*
 * Puts the chosen tissue design on the chosen food item. The clicked object's name, "t1" to "t5",
 * picks sprite 0 to 4 of listoftissue, and the static tissuevalue, "b1" to "b5", picks the target:
 * juicetissue, burgertissue, pizzatissue, creamjuicetissue or donuttissue. A match plays this
 * object's sound, sets the target's sprite, makes the target fully opaque and raises flagtissue.
 */
using UnityEngine;
using System.Collections.Generic;


public class TissueScript : MonoBehaviour {
	
	
	/// <summary>
	/// Read but never written in this class; its value chooses which named object receives the
	/// tissue.
	/// </summary>
	public static string tissuevalue=null;
	/// <summary>
	/// Must hold at least five sprites, because the "t5" block reads index 4.
	/// </summary>
	public List<Sprite> listoftissue;
	/// <summary>
	/// Set true by any matching click and never cleared here; SelectionScene puts it back to false.
	/// </summary>
	public static bool flagtissue=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Unity calls this on press only when the object has an enabled collider. The whole handler
	/// maps a pair of tissue name and tissuevalue to a sprite index and a target object.
	/// </summary>
	void OnMouseDown()
	{
		
		// Each tissue block tests all five target codes with separate ifs, but tissuevalue can
		// equal only one of them, so at most one target changes per click.
		if (gameObject.name.Equals("t1")) {
			// With "t1" and "b1", the object named juicetissue receives listoftissue[0].
			if (tissuevalue.Equals("b1")) {
				// The sound plays only when a target code matches; a click with an unknown code is
				// silent.
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [0];
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			// Clicking "t1" while tissuevalue is "b2" puts listoftissue[0] on burgertissue.
			if (tissuevalue.Equals("b2")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [0];
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b3")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [0];
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			// "b4" targets creamjuicetissue, which is a separate object from the juicetissue used
			// by "b1".
			if (tissuevalue.Equals("b4")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [0];
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			// Every target is looked up by name on each click with GameObject.Find, which returns
			// only active objects.
			if (tissuevalue.Equals("b5")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [0];
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
		}
		// Same pattern with sprite index 1; for example, tissuevalue "b4" gives creamjuicetissue
		// the second sprite.
		if (gameObject.name.Equals("t2")) {
			if (tissuevalue.Equals("b1")) {
				// The sound comes from this tissue's own AudioSource, so each clickable tissue
				// object needs one.
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [1];
				// Alpha 1 makes the target visible even if it was transparent before, and the tint
				// is reset to white.
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b2")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [1];
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b3")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [1];
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b4")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [1];
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b5")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [1];
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
		}
		// Index 2 is the third sprite: clicking "t3" with tissuevalue "b5" sets donuttissue to
		// listoftissue[2].
		if (gameObject.name.Equals("t3")) {
			if (tissuevalue.Equals("b1")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [2];
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b2")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [2];
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b3")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [2];
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f,1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b4")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [2];
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b5")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [2];
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
		}
		// Index 3: "t4" with "b1" gives juicetissue the fourth sprite.
		if (gameObject.name.Equals("t4")) {
			// Clicking different tissues for the same target leaves only the last sprite;
			// flagtissue stays true throughout.
			if (tissuevalue.Equals("b1")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [3];
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b2")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [3];
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b3")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [3];
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b4")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [3];
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b5")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [3];
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
		}
		// This is the last block, using index 4; a later click on another tissue simply replaces
		// the sprite already on the target.
		if (gameObject.name.Equals("t5")) {
			if (tissuevalue.Equals("b1")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [4];
				GameObject.Find ("juicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b2")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [4];
				GameObject.Find ("burgertissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b3")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [4];
				GameObject.Find ("pizzatissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			if (tissuevalue.Equals("b4")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [4];
				GameObject.Find ("creamjuicetissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
			// If tissuevalue matches none of "b1" to "b5", or the object's name is none of "t1" to
			// "t5", the click changes nothing and flagtissue keeps its value.
			if (tissuevalue.Equals("b5")) {
				GetComponent<AudioSource> ().Play ();
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().sprite = listoftissue [4];
				GameObject.Find ("donuttissue").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
				flagtissue = true;
			}
		}
	}
}
