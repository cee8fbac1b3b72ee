using UnityEngine;

public class MainScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The intro runs on timers. MoveEvil1 starts now, and MoveEvil2 and a cleanup are
		// scheduled two seconds later.
		MoveEvil1 ();
	}
	void MoveEvil1(){
		GameObject.Find ("sky-light-1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("sky-light-1").GetComponent<Animator> ().enabled = true;
		GameObject.Find("evil").AddComponent<CCMoveTo>().create(new Vector2(-0.78f,1.5f) ,1.0f,false);
		// removeMover takes a CCMoveTo off "evil" after two seconds. Each step adds a new one.
		Invoke ("removeMover", 2);
		Invoke ("MoveEvil2", 2);
	}
	void MoveEvil2(){
		GameObject.Find ("sky-light-1").GetComponent<SpriteRenderer> ().color = new Color (1, 1,1, 0);
		GameObject.Find("evil").AddComponent<CCMoveTo>().create(new Vector2(12.4f ,1.5f),1.0f,false);
		GameObject.Find ("1").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("2").GetComponent<Animator> ().enabled = true;
		Invoke ("removeMover", 2);
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// Only the object named "play-button" reacts to clicks.
		if (this.gameObject.name.Equals("play-button")) {
			GetComponent<AudioSource>().Play();
			Application.LoadLevel ("SelectionScene");
		}

	}
	void removeMover(){
		Destroy (GameObject.Find ("evil").GetComponent<CCMoveTo> ());
	}
}
