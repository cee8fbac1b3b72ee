/*
 * Loads a scene when its object is clicked, choosing the scene by the object's name, "1" to "10",
 * after starting its click sound.
 */
using UnityEngine;

public class GotoNextScene : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		// The names are distinct, so at most one branch runs. "1" and "7" go to the horse scenes,
		// the others go to the Scene with the same number, and any other name does nothing.
		if(gameObject.name.Equals("1"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("HorseScene");
		}
		if(gameObject.name.Equals("2"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("Scene2");
		}
		if(gameObject.name.Equals("3"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("Scene3");
		}
		if(gameObject.name.Equals("4"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("Scene4");
		}
		if(gameObject.name.Equals("5"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("Scene5");
		}
		if(gameObject.name.Equals("6"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("Scene6");
		}
		if(gameObject.name.Equals("7"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("HorseScene2");
		}
		if(gameObject.name.Equals("8"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("Scene8");
		}
		if(gameObject.name.Equals("9"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("Scene9");
		}
		if(gameObject.name.Equals("10"))
		{
			this.GetComponent<AudioSource>().Play();
			LoadLevel("Scene10");
		}
		}
	void LoadLevel(string levelname)
	{
		Application.LoadLevel(levelname);
	}
}
