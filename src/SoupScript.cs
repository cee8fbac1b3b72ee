/*
 * Counts the ingredients f-1, f-5 and f-8 as they touch this object's trigger. The third of them
 * starts a timed Invoke chain that moves and animates spone, then closes souppopup and re-enables
 * liquidbowl, mouthcollider and the HorseScene and ScissorScript flags. When liquidbowl itself
 * arrives, it is held in place. Two seconds later the bowl sprites are swapped for 05 and 5 and a
 * star particle is spawned. On release, OnMouseUp returns each ingredient, and the bowl while
 * flagsoup is true, to a fixed local position. soupitemcount and flagsoup are static, so every
 * SoupScript instance shares them.
 */
using UnityEngine;

public class SoupScript : MonoBehaviour {

	/// <summary>
	/// True until liquidbowl reaches this trigger; from then on a release no longer snaps the bowl
	/// back.
	/// </summary>
	public static bool flagsoup = true;
	public GameObject StarParticle;
	/// <summary>
	/// Only f-1, f-5 and f-8 add to it. The chain starts on the contact that makes it exactly 3, so
	/// further counts do not restart it.
	/// </summary>
	public static int soupitemcount;

	void Start () {

	}
	void OnMouseDown()
	{
		// hand1 stays visible while the bowl is held and is hidden on release or when the bowl
		// arrives.
		if (this.gameObject.name.Equals ("liquidbowl")) {
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
	}

	void OnMouseUp()
	{
		// Only the bowl's snap-back depends on flagsoup; each f-N item returns to its own fixed
		// local position on every release regardless.
		if (flagsoup)
		{
			if (this.gameObject.name.Equals ("liquidbowl")) {
				GameObject.Find("hand1").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
				transform.localPosition = new Vector2(-2.68f,-2.72f);
			}
		}

		if (this.gameObject.name.Equals ("f-1")) {
			transform.localPosition = new Vector2(-1.2f,1.67f);
		}

		if (this.gameObject.name.Equals ("f-2")) {
			transform.localPosition = new Vector2(1.2f,1.7f);
		}

		if (this.gameObject.name.Equals ("f-3")) {
			transform.localPosition = new Vector2(-1.48f,0.49f);
		}

		if (this.gameObject.name.Equals ("f-4")) {
			transform.localPosition = new Vector2(-0.01f,3.17f);
		}

		if (this.gameObject.name.Equals ("f-5")) {
			transform.localPosition = new Vector2(1.2f,3.21f);
		}

		if (this.gameObject.name.Equals ("f-6")) {
			transform.localPosition = new Vector2(1.41f,0.49f);
		}

		if (this.gameObject.name.Equals ("f-7")) {
			transform.localPosition = new Vector2(0.1f,0.44f);
		}

		if (this.gameObject.name.Equals ("f-8")) {
			transform.localPosition = new Vector2(-1.09f,3.27f);
		}
	}

	void Update () {
		
	}

	/// <summary>
	/// Third step of the stir chain: makeCollidersFasle, startStirring, stopSponeAnimations,
	/// MoveSpone, makebowlLiquidVisible, invisiblePopup, each started by Invoke with delays of 2,
	/// 2, 1, 1 and 2 seconds.
	/// </summary>
	void stopSponeAnimations()
	{
		GameObject.Find ("spone").GetComponent<Animator> ().enabled = false;
		Invoke("MoveSpone",1);
	}

	void makebowlLiquidVisible()
	{
		// Removes the CCMoveTo that MoveSpone added one second earlier, before syrb-2's Animator
		// starts.
		Destroy(GameObject.Find("spone").GetComponent<CCMoveTo>());
		GameObject.Find ("syrb-2").GetComponent<Animator> ().enabled = true;
		Invoke ("invisiblePopup",2);
	}

	void MoveSpone()
	{
		// Sends spone to (-0.62, -1.76) after stirring ends.
		GameObject.Find ("spone").AddComponent<CCMoveTo> ().create (new Vector2 (-0.62f,-1.76f), 1, true);
		Invoke ("makebowlLiquidVisible",1);
	}

	void invisiblePopup()
	{
		// GameObject.Find only finds active objects, so souppopup cannot be found by name again
		// once this has run.
		GameObject.Find("souppopup").SetActive (false);
		// Reverses makeivisiblebowl's changes: liquidbowl and syrb are shown, 05 and 5 hidden, and
		// the bowl's collider is on again along with mouthcollider.
		GameObject.Find ("liquidbowl").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find ("liquidbowl").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find ("syrb").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find ("05").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		GameObject.Find ("5").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		GameObject.Find ("5").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("mouthcollider").GetComponent<BoxCollider2D>().enabled = true;
		// Unlike PickerScript's reset, this also sets flagbowl and brushtouch true.
		HorseScene.flagbowl = true;
		HorseScene.flaghammer = true;
		HorseScene.flagnecklace = true;

		HorseScene.brushtouch = true;
		HorseScene.showertouch = true;
		ScissorScript.scissortouch = true;

		GameObject.Find ("hand1").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
	}

	void startStirring()
	{
		// Removes the CCMoveTo that makeCollidersFasle added two seconds earlier, before spone's
		// Animator is enabled.
		Destroy(GameObject.Find("spone").GetComponent<CCMoveTo>());
		GameObject.Find("spone").GetComponent<SpriteRenderer>().sortingOrder = 13;
		GameObject.Find("spone").GetComponent<Animator>().enabled = true;
		GameObject.Find("syrb-1").GetComponent<Animator>().enabled = true;
		GameObject.Find("syrb-0").GetComponent<Animator>().enabled = true;
		Invoke ("stopSponeAnimations",2);
	}

	void makeCollidersFasle()
	{
		// f-1, f-5 and f-8 were already disabled by their own trigger contacts. The other five
		// lose their colliders here and no longer receive mouse events or triggers.
		GameObject.Find ("f-2").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("f-3").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("f-4").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("f-6").GetComponent<BoxCollider2D>().enabled = false;
		GameObject.Find ("f-7").GetComponent<BoxCollider2D>().enabled = false;
		// Raised above the bowl while the spoon travels in; startStirring lowers it to 13 for
		// stirring.
		GameObject.Find ("spone").GetComponent<SpriteRenderer>().sortingOrder = 18;
		// From the third counted contact this call comes 1 s later, and the delays that follow add
		// 2 + 2 + 1 + 1 + 2, so invisiblePopup runs 9 s after that contact.
		GameObject.Find ("spone").AddComponent<CCMoveTo> ().create (new Vector2 (2.01f,-1.15f), 1, true);
		Invoke ("startStirring", 2);
	}

	void makeivisiblebowl()
	{
		// Runs 2 s after liquidbowl arrives. The bowl and syrb are hidden and 05 and 5 shown, with
		// 5's collider left off.
		GameObject.Find ("liquidbowl").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		GameObject.Find ("syrb").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		GameObject.Find ("05").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find ("5").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find ("5").GetComponent<BoxCollider2D>().enabled = false;
		ShowStarParticle ();
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		
		// The three blocks are identical. The item's sprite is made transparent and its collider
		// disabled, and this class never re-enables them, so each name is counted once.
		if (coll.gameObject.name == "f-1") {
			coll.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
			coll.gameObject.GetComponent<Collider2D> ().enabled = false;
			coll.gameObject.GetComponent<AudioSource>().Play();
			soupitemcount++;
			if (soupitemcount == 3) {
				Invoke ("makeCollidersFasle", 1);
			}
		}

		if (coll.gameObject.name == "f-5") {
			coll.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
			coll.gameObject.GetComponent<Collider2D> ().enabled = false;
			coll.gameObject.GetComponent<AudioSource>().Play();
			soupitemcount++;
			if (soupitemcount == 3) {
				Invoke ("makeCollidersFasle", 1);
			}
		}
		
		if (coll.gameObject.name == "f-8") {
			coll.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
			coll.gameObject.GetComponent<Collider2D> ().enabled = false;
			coll.gameObject.GetComponent<AudioSource>().Play();
			soupitemcount++;
			if (soupitemcount == 3) {
				Invoke ("makeCollidersFasle", 1);
			}
		}

		if (coll.gameObject.name == "liquidbowl") {
			// Once flagsoup is cleared, a release no longer returns the bowl to its start. Its
			// collider is disabled and isdraggging is cleared as it arrives.
			flagsoup = false;
			coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			coll.gameObject.GetComponent<dragscriptgenaric>().isdraggging = false;
			coll.gameObject.GetComponent<AudioSource>().Play();
			Invoke ("makeivisiblebowl", 2);
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().color = new Color (1f, 1f, 1f, 0f);
		}

	}

	void ShowStarParticle()
	{
		// Same steps as PickerScript.showParticle. It spawns the particle at the origin, raises
		// the shared nextcount, and reveals next on the call that makes it exactly 5.
		Instantiate(StarParticle, Vector2.zero, Quaternion.identity );
		nextgenralscript.nextcount++;
		StarParticle.GetComponent<AudioSource>().Play();

		if (nextgenralscript.nextcount == 5) {
			GameObject.Find("next").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
			GameObject.Find("next").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("next").GetComponent<nextgenralscript>().enabled = true;
		}
	}
}
