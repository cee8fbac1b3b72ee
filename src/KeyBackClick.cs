/*
 * On Android, the Back key (Escape) shows the exit panel; tapping an object named "yes" quits the
 * app and one named "no" hides the panel again.
 */
using UnityEngine;

public class KeyBackClick : MonoBehaviour {
	ShowAdmob obj;
	public GameObject exit;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {




		if (Application.platform == RuntimePlatform.Android) {
		
			if (Input.GetKeyDown (KeyCode.Escape)) {
					exit.SetActive(true);
			}
	}
}

void OnMouseDown(){
		if (Application.platform == RuntimePlatform.Android) {
		
			if(this.gameObject.name.Equals("yes"))
			{
				Application.Quit();
			}

			if(this.gameObject.name.Equals("no"))
			{
				exit.SetActive(false);
			}
		}
	}

}
