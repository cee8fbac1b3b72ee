using UnityEngine;

public class StarParticle : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Order 120 draws the stars above sprites with lower sorting orders.
		GetComponent<ParticleRenderer>().sortingOrder=120;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
