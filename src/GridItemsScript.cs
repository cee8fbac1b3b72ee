/*
 * Dresses a character from picker callbacks. Each Handle…Scroll method plays this object's sound,
 * puts the given sprite on the matching child of the "body" object, and then calls showParticle at
 * that part's world position. The bag, braslate, necklace and shoes handlers also set the renderer
 * colour to opaque white, so a part whose alpha starts at zero becomes visible once chosen. The
 * dress handler sets only the sprite.
 */
using UnityEngine;

public class GridItemsScript : MonoBehaviour {

	public GameObject StarParticle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HandleDressScroll(Sprite sprite){

		GetComponent<AudioSource>().Play();
		GameObject.Find("body").transform.FindChild("dress").GetComponent<SpriteRenderer>().sprite=sprite;
		showParticle(GameObject.Find("dress").transform.position);
	}
	public void HandleBagScroll(Sprite sprite){
		GetComponent<AudioSource>().Play();
		GameObject.Find("body").transform.FindChild("bag").GetComponent<SpriteRenderer>().sprite=sprite;
		GameObject.Find("body").transform.FindChild("bag").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		showParticle(GameObject.Find("bag").transform.position);

	}
	public void HandleBraslateScroll(Sprite sprite){
		GetComponent<AudioSource>().Play();
		GameObject.Find("body").transform.FindChild("braslate").GetComponent<SpriteRenderer>().sprite=sprite;
		GameObject.Find("body").transform.FindChild("braslate").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		showParticle(GameObject.Find("braslate").transform.position);

	}
	public void HandleNecklaceScroll(Sprite sprite){
		GetComponent<AudioSource>().Play();
		GameObject.Find("body").transform.FindChild("necklace").GetComponent<SpriteRenderer>().sprite=sprite;
		GameObject.Find("body").transform.FindChild("necklace").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		showParticle(GameObject.Find("necklace").transform.position);

	}
	public void HandleShoesScroll(Sprite sprite){
		GetComponent<AudioSource>().Play();
		GameObject.Find("body").transform.FindChild("shoes").GetComponent<SpriteRenderer>().sprite=sprite;
		GameObject.Find("body").transform.FindChild("shoes").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
		showParticle(GameObject.Find("shoes").transform.position);
	}

	/// <summary>
	/// Spawns a copy of the StarParticle prefab at pos with no rotation. The sound plays on the
	/// AudioSource of the object the StarParticle field refers to, not on the returned copy.
	/// </summary>
	public void showParticle(Vector2 pos){
		Instantiate(this.StarParticle,pos,Quaternion.identity);
		StarParticle.GetComponent<AudioSource>().Play();
	}

}
