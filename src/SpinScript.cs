/*
 * Runs a prize wheel. The first drag on "handle" starts the "circle" animation, which slows in
 * steps of 0.1 animator speed at one- or two-second intervals until it stops and the prize
 * colliders open. A prize entering this object's trigger copies its sprite to the reward, and two
 * seconds later the reward is shown; after two more seconds the selection scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpinScript : MonoBehaviour {

	public List<GameObject>itemsList;
	public GameObject rewardsprite;
	bool flagspin=true;
	public GameObject StarParticle;
	public static float speed=1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDrag()
	{
		if (flagspin && gameObject.name.Equals("handle")) {
			flagspin=false;
			GameObject.Find("spinhand").GetComponent<SpriteRenderer>().color=new Color (1f, 1f, 1f, 0f);
			GameObject.Find("circle").GetComponent<Animator>().enabled=true;
			// Both bounds are ints, so Unity's integer Random.Range applies and gives 3 or 4
			// seconds, with the upper bound excluded.
			float delayspin=Random.Range(3,5);
			Invoke("stopspin",delayspin);
				}
	}
	void stopspin()
	{
		GameObject.Find("circle").GetComponent<Animator>().speed=speed;
		float delaytime=Random.Range(1,3);
		// The applied speed runs 1.0, 0.9, 0.8 and so on. speed is static and is set back to 1
		// when the wheel stops.
		speed-=0.1f;
		if(speed>0)
			Invoke("stopspin",delaytime);
		else{
			speed=1f;
			GameObject.Find("circle").GetComponent<Animator>().enabled=false;
			//opening the items trigger
			for(int i=0;i <itemsList.Count;i++)
			{
				itemsList[i].GetComponent<BoxCollider2D>().enabled=true;
			}
		}
	}
	void RewardFunction()
	{
		GameObject.Find("circle").SetActive(false);
		GameObject.Find("bar").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
		GameObject.Find("Reward").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("Reward").GetComponent<Animator>().enabled=true;
		GameObject.Find("rewardsprite").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
		GameObject.Find("rewardsprite").GetComponent<Animator>().enabled=true;
		showParticle ();
		Invoke ("changeScene", 2f);

	}
	void OnTriggerEnter2D(Collider2D coll) {
		for(int i=0;i <itemsList.Count;i++)
		{
			GameObject prize=itemsList[i];
			if(coll.gameObject.name==prize.name)
			{
				this.GetComponent<BoxCollider2D>().enabled=false;
				GameObject.Find("rewardsprite").GetComponent<SpriteRenderer>().sprite=prize.GetComponent<SpriteRenderer>().sprite;
				Invoke("RewardFunction",2f);
				}
		}
	}
	void changeScene()
	{
		Application.LoadLevel ("SelectionScene");
		}
	public void showParticle()
	{
		Instantiate (StarParticle, Vector2.zero, Quaternion.identity);
		StarParticle.GetComponent<AudioSource>().Play();
	}
}
