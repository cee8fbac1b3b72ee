/*
 * Plays a five-step sequence in which each character walks in, its matching food slides to a spot
 * near (pointx, pointy), and both then leave. After the last pair the "next" button is revealed.
 * Start, moveCharacter, movefood and moveBack chain through Invoke, and the static characterindex
 * picks the pair.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CharactersMoveScript : MonoBehaviour {

	public List<GameObject> foodlist;
	// Use this for initialization
	public List<GameObject> characters;
	public float pointx;
	public float pointy;
	/// <summary>
	/// Static and never reset here, so characters and foodlist need entries at indices 0 to 4.
	/// </summary>
	public static int characterindex=0;
	void Start () {
		moveCharacter ();
	}
	void moveBack()
	{

		var character = characters[characterindex];
		var food = foodlist[characterindex];
		food.AddComponent<CCMoveTo> ().create (new Vector2 (-8f,food.transform.position.y), 0.7f, false);
		character.AddComponent<CCMoveTo> ().create (new Vector2 (-1.47f, -1.5f), 1.0f, true);

		// Each cycle takes 4 seconds: 1 s to the food step, 1 s to leaving, then 2 s before the
		// next walk-in.
		if (characterindex < 4) {
			characterindex++;
			Invoke ("moveCharacter", 2f);
		} else {



			GameObject.Find("next").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
			GameObject.Find("next").GetComponent<BoxCollider2D>().enabled=true;
			GameObject.Find("next").GetComponent<nextgenralscript>().enabled=true;
		}

	}
	void movefood()
	{
		var food = foodlist[characterindex];

		// Vertical target by index: 0 and 3 go to pointy-3, 4 goes to pointy-1, and 1 and 2 go to
		// pointy+2.
		if(characterindex==3 || characterindex==0)
		{
			food.AddComponent<CCMoveTo> ().create (new Vector2 (pointx, pointy-3f), 1.0f, false);
		}
		else if(characterindex==4)
		{
			food.AddComponent<CCMoveTo> ().create (new Vector2 (pointx, pointy-1f), 1.0f, false);
		}
		else
		{
			food.AddComponent<CCMoveTo> ().create (new Vector2 (pointx, pointy+2f), 1.0f, false);
		}


		// Invoke finds methods by name, so renaming moveBack, movefood or moveCharacter breaks the
		// chain without a compile error.
		Invoke("moveBack",1f);
	}



	void moveCharacter()
	{
		var character = characters[characterindex];

		character.AddComponent<CCMoveTo> ().create (new Vector2 (5.44f, -1.5f), 1.0f, true);

		Invoke("movefood",1f);

	}





	

	
	// Update is called once per frame
	void Update () {
	
	}
}
