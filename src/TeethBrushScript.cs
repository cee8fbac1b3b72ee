/*
 * Runs a tooth-brushing step in which several objects share this script and branch on their own
 * names. "5" is the brush, "1" to "4" are other items, and "close" and "p4" sit on a popup. When
 * the brush's trigger meets "teethpoint", the popup opens and the brush freezes. Pressing "p4"
 * animates, and one second later showpaste reveals "p2"; after another second disablePopup closes
 * the popup and shows "teethhand" and "paste". Touching "teethpoint2" plays the brushing
 * animation, and three seconds later setBrush parks the brush and calls showParticle.
 */
using UnityEngine;

public class TeethBrushScript : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it. It goes false on a teethpoint or teethpoint2 contact,
	/// and only "close" or disablePopup set it true again; while it is false, pressing and
	/// releasing the brush do nothing.
	/// </summary>
	public static bool flagteethbrush=true;
	public GameObject point;
	public GameObject popup;
	public GameObject StarParticle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// Only the brush instance reacts here. Disabling the colliders of "1" to "4" stops other
		// items from being pressed while the brush is held.
		if (flagteethbrush && this.gameObject.name.Equals("5")) {
			point.SetActive(true);
			GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=false;
			GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=false;
		}
		// Undoes everything the teethpoint contact switched off: the popup, the flag, the drag
		// component and the colliders of the brush, the point marker and items "1" to "4".
		if (this.gameObject.name.Equals ("close")) {
			popup.SetActive(false);
			flagteethbrush=true;
			GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled=true;
			point.GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
			GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
		}
		if (this.gameObject.name.Equals ("p4")) {
			GameObject.Find("p3").GetComponent<Animator>().enabled=true;
			GameObject.Find("p4").GetComponent<Animator>().enabled=true;
			// Chains two delays: showpaste runs after one second and schedules disablePopup one
			// second later, so the popup closes about two seconds after "p4" is pressed.
			Invoke("showpaste",1);
		}

	}

	void showpaste(){
		GameObject.Find("p2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		Invoke ("disablePopup", 1);
	}


	void disablePopup(){
		popup.SetActive (false);

		// Arms the second contact point, so the next time the brush reaches "teethpoint2" the
		// brushing step starts.
		GameObject.Find ("teethpoint2").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find("teethhand").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		GameObject.Find("paste").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled=true;
		GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;

		flagteethbrush = true;

	}
	void OnMouseUp(){
		if (flagteethbrush && this.gameObject.name.Equals("5")) {
			// Releasing the brush anywhere returns it to its rest position (0, -3.58), and the
			// other items can be tapped again.
			this.transform.localPosition=new Vector2(0,-3.58f);
			point.SetActive(false);
			GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
		}
	}

	void setBrush(){
		GameObject.Find ("5").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("5").transform.localPosition = new Vector2 (0, -3.58f);
		GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
		GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
		GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
		GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
		// Silences the brushing sound that the teethpoint2 contact started.
		GameObject.Find ("5").GetComponent<AudioSource> ().volume = 0;
		showParticle ();
	}
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.name == "teethpoint") {
			popup.SetActive(true);
			flagteethbrush=false;
			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			// The collider is destroyed as well as disabled, so this contact fires once and the
			// popup cannot reopen.
			Destroy(GameObject.Find("teethpoint").GetComponent<BoxCollider2D>());
			point.SetActive(false);
			GameObject.Find("5").transform.localPosition=new Vector2(0,-3.58f);

			GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = false;
			GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled=false;
			// Clearing isdraggging as well as disabling the component stops a drag that was still
			// in progress when the brush snapped back.
			GameObject.Find("5").GetComponent<dragscriptgenaric>().isdraggging=false;
		}
		if (coll.gameObject.name == "teethpoint2") {
			flagteethbrush=false;
			coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
			Destroy(GameObject.Find("teethpoint2").GetComponent<BoxCollider2D>());
			point.SetActive(false);
			GameObject.Find("teethhand").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
			GameObject.Find("paste").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
			GameObject.Find ("5").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("5").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = false;
			GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled=false;
			GameObject.Find("5").GetComponent<dragscriptgenaric>().isdraggging=false;
			// Removing the drag component means the brush can't be dragged again after this step;
			// setBrush, three seconds later, also disables its collider.
			Destroy(GameObject.Find("5").GetComponent<dragscriptgenaric>());
			Invoke("setBrush",3);
		}
	}

	public void showParticle(){
		Instantiate(this.StarParticle,Vector2.zero,Quaternion.identity);
		StarParticle.GetComponent<AudioSource>().Play();
		// nextcount is a static counter on nextgenralscript, and each call here adds one. Only
		// when it equals exactly 5 is the "next" object made opaque, clickable and enabled; a
		// sixth call changes nothing.
		nextgenralscript.nextcount++;
		if(nextgenralscript.nextcount==5){
			GameObject.Find("next").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
			GameObject.Find("next").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("next").GetComponent<nextgenralscript>().enabled=true;


		}
	}

}
