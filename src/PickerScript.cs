/*
 * Drives object 4 and its two carried items d-1 and d-2. Pressing 4 clears the HorseScene and
 * ScissorScript touch flags. Touching an item sets its drag flag, so OnMouseDrag makes that item
 * follow the pointer. Touching brushhand then counts it in itemcount. All of this state is static,
 * so every PickerScript instance shares it. After two deliveries the items and brushhand are moved
 * off, 4 is reset, the flags are restored and showParticle advances the shared nextcount.
 */
using UnityEngine;

public class PickerScript : MonoBehaviour {

	/// <summary>
	/// Set true on release and on completion; this class never sets it false.
	/// </summary>
	public static bool flagpicker = true;
	public GameObject StarParticle;
	public GameObject point;
	/// <summary>
	/// 1 or 2 is the item last picked up.
	/// </summary>
	public static int itemno;
	/// <summary>
	/// Number of items delivered to brushhand. Completion raises it from 2 to 3, so neither the
	/// completion branch nor OnMouseUp's reset matches afterwards.
	/// </summary>
	public static int itemcount;
	/// <summary>
	/// Set when d-1 touches this object and cleared when it reaches brushhand; while it or
	/// flagitem2drag is true, a release does nothing.
	/// </summary>
	public static bool flagitem1drag;
	public static bool flagitem2drag;


	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseDown()
	{
		// Only object 4 reacts. Sorting order 10 draws it above its neighbours until a reset puts
		// it back to 4.
		if (this.gameObject.name.Equals ("4")) {
			HorseScene.flaghammer = false;
			HorseScene.flagnecklace = false;
			HorseScene.showertouch = false;
			ScissorScript.scissortouch = false;
			GameObject.Find ("4").GetComponent<SpriteRenderer>().sortingOrder = 10;
			point.SetActive(true);
		}
	}

	void OnMouseDrag()
	{
		if (flagitem1drag)
		{
			// The carried item follows the pointer, not the dragged object itself. The screen
			// point is shifted 1 pixel right and 5 pixels down, and z 10 places it 10 units in
			// front of the main camera.
			GameObject.Find("d-1").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x + 1f , Input.mousePosition.y - 5, 10.0f));
		}
		if (flagitem2drag)
		{
			GameObject.Find("d-2").transform.position = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x + 1f , Input.mousePosition.y - 5, 10.0f));
		}
	}

	void OnMouseUp()
	{
		// With itemcount 1, a release leaves object 4 where it is, so 4 snaps back to (0, -2.03)
		// only before the first delivery.
		if (flagitem1drag || flagitem2drag) {
		} 
		else if (itemcount == 0 || itemcount == 2) {
			if (this.gameObject.name.Equals ("4")) {
				GameObject.Find ("4").transform.localPosition = new Vector2 (0f, -2.03f);
				HorseScene.flaghammer = true;
				HorseScene.flagnecklace = true;
				HorseScene.showertouch = true;
				ScissorScript.scissortouch = true;
				flagpicker = true;
				GameObject.Find ("4").GetComponent<SpriteRenderer> ().sortingOrder = 4;
				point.SetActive(false);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll )
	{
		if (coll.gameObject.name == "d-1") {
			// Disabling d-1's collider stops it from triggering the pickup again; 04 is shown and
			// p1 is hidden while it is carried.
			coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find ("04").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("p1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
			flagitem1drag = true;
			GameObject.Find("brushhand").GetComponent<Animator>().enabled = true;
			itemno = 1;
		}

		if (coll.gameObject.name == "d-2") {
			coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find ("04").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("p2").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
			flagitem2drag = true;
			GameObject.Find("brushhand").GetComponent<Animator>().enabled = true;
			itemno = 2;
		}
		
		// Only a carried item counts: its flag is set by the pickup and cleared by the drop, so a
		// brushhand contact with nothing carried leaves itemcount as it is.
		if (coll.gameObject.name == "brushhand") {
		
			// If both items are carried, one contact counts both and adds 2.
			if(flagitem1drag)
			{
				flagitem1drag = false;
				itemcount++;
				coll.gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find ("04").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
			}
		
			if(flagitem2drag)
			{
				flagitem2drag = false;
				itemcount++;
				coll.gameObject.GetComponent<AudioSource>().Play();
				GameObject.Find ("04").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
			}

			// brushhand, d-1 and d-2 each get a CCMoveTo toward 5 units left of this object. The
			// colliders of 4 and brushhand are turned off so no further contact counts. The rest
			// repeats OnMouseUp's reset.
			if(itemcount == 2)
			{
				GameObject.Find("brushhand").GetComponent<Animator>().enabled = false;
				GameObject.Find ("4").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find ("brushhand").GetComponent<BoxCollider2D>().enabled = false;
				GameObject.Find("brushhand").AddComponent<CCMoveTo>().create(new Vector2 (transform.position.x - 5f,transform.position.y),1,false);
				GameObject.Find("d-1").AddComponent<CCMoveTo>().create(new Vector2 (transform.position.x - 5f,transform.position.y),1,true);
				GameObject.Find("d-2").AddComponent<CCMoveTo>().create(new Vector2 (transform.position.x - 5f,transform.position.y),1,true);
				GameObject.Find ("4").GetComponent<dragscriptgenaric>().isdraggging = false;
				
				GameObject.Find ("4").transform.localPosition = new Vector2 (0f,-2.03f);
				HorseScene.flaghammer = true;
				HorseScene.flagnecklace = true;
				HorseScene.showertouch= true;
				ScissorScript.scissortouch = true;
				flagpicker = true;
				GameObject.Find ("4").GetComponent<SpriteRenderer>().sortingOrder = 4;
				point.SetActive(false);

				// Always true here; raising itemcount to 3 limits showParticle to one call per
				// completion.
				if (itemcount == 2) {
					itemcount++;
					showParticle ();
				}
			}
		}

	}

	public void showParticle()
	{
		// Spawned at the world origin. nextcount is also raised by SoupScript.ShowStarParticle,
		// and whichever call makes it exactly 5 reveals next and enables its collider and script.
		Instantiate (StarParticle, Vector2.zero, Quaternion.identity);
		nextgenralscript.nextcount++;
		StarParticle.GetComponent<AudioSource> ().Play ();

		if (nextgenralscript.nextcount == 5) {
			GameObject.Find("next").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
			GameObject.Find("next").GetComponent<BoxCollider2D>().enabled = true;
			GameObject.Find("next").GetComponent<nextgenralscript>().enabled = true;
		}
	}
}
