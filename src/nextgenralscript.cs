using UnityEngine;

/// <summary>
/// The "next" button. Each finished task adds one to nextcount; the fifth shows and enables the
/// button. Pressing it unlocks the next level and goes to the prize wheel.
/// </summary>
public class nextgenralscript : MonoBehaviour {
	public static int nextcount=0;

	void OnMouseDown(){
		GetComponent<AudioSource>().Play();
		nextcount=0;
		// There are ten level buttons.
		if(SelectionScene.Levelnumber<10)
			SelectionScene.Levelnumber++;
		Application.LoadLevel("SpinScene");
	}
}
