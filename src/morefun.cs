using UnityEngine;
using Soomla.Store;


using Soomla;
public class morefun : MonoBehaviour {
	// Use this for initialization
	void Start () {
		 
	}
	
	// Update is called once per frame
	void Update () {

	}

	
	/// <summary>
	/// Links open on release. "rate-us" goes to this app's page, "more-fun" to the developer
	/// listing.
	/// </summary>
	void OnMouseUp(){
		if (this.gameObject.name == "rate-us") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
		}


		if (this.gameObject.name == "more-fun") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
	}
}
