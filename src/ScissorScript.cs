/*
 * Runs a trimming minigame: tapping object "5" reveals the scissor, the scissor's trigger cuts the
 * bush markers "b1" to "b3", and after three cuts objects "1" to "4" are unlocked and a star
 * effect advances the shared next-step counter. The script branches on its own object's name ("5"
 * or "scissor"), and the static flags and bushcount are shared by every instance. While the
 * scissor is out, HorseScene's hammer, necklace and shower flags are held false, and they are
 * restored on release or on completion.
 */
using UnityEngine;
using Soomla;
using System;

public class ScissorScript : MonoBehaviour {
		public static bool scissorflag=true;
		public static bool scissortouch=true;
		public GameObject scissor;
		public static int bushcount;
		public GameObject point;
		public GameObject StarParticle;
		void Start () {
	
		}
	

	void Update () {
	}

		void OnMouseDown(){
			if (scissortouch == true) {
					
					// This if governs only the "5" check below; the "scissor" branch runs whenever
					// scissortouch is true, whatever scissorflag holds.
					if(scissorflag==true)
					if (this.gameObject.name.Equals ("5")) {
							scissor.SetActive (true);
							scissorflag = false;
							// Alpha 0 hides the tap target while the scissor is out; OnMouseUp
							// sets it back to 1.
							GameObject.Find ("5").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);
							HorseScene.flaghammer = false;		//ban that mitte tap second tap na kare 
							HorseScene.flagnecklace = false;		//ban that mitte tap second tap na kare 	
							HorseScene.showertouch = false;
					}
						if (this.gameObject.name.Equals ("scissor")) {
							point.SetActive(true);
						}
			}
		}

		void OnMouseUp(){
			if (this.gameObject.name.Equals ("scissor")) {
					scissorflag = true;
					point.SetActive(false);
					// Returns the scissor to a fixed spot before hiding it, so the next reveal
					// starts there.
					scissor.transform.position = new Vector2 (-2.04f, -2.86f);
					scissor.SetActive (false);
					GameObject.Find ("5").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
					HorseScene.flaghammer = true;		//ban that mitte tap second tap na kare 
					HorseScene.flagnecklace = true;		//ban that mitte tap second tap na kare 	
					HorseScene.showertouch = true;
					scissortouch=true;
			}
		}

		void disableScissorAnimations(){
				scissor.GetComponent<Animator> ().enabled = false;

				// Runs one second after each cut. Only the call that finds exactly 3 unlocks, and
				// the bump to 4 stops pending calls repeating it. A hidden scissor gets no
				// OnMouseUp, so the hint and the flags it would reset are reset here.
				if (bushcount == 3) {
						scissor.SetActive (false);
						point.SetActive (false);
						scissorflag = true;
						HorseScene.flaghammer = true;
						HorseScene.flagnecklace = true;
						HorseScene.showertouch = true;
						GameObject.Find ("5").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
						GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = false;
						if (bushcount == 3) {
								bushcount++;
						// Objects "1" to "4" become tappable only after the third cut, while "5"
						// is turned off just above.
						GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
						GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
						GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = true;
						GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = true;
							showParticle();
						}
				}
		}

void OnTriggerEnter2D(Collider2D coll) {
				if (coll.gameObject.name == "b1") {
						coll.gameObject.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
						// Disabling the marker's collider stops the same bush from being counted
						// twice.
						coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
						GameObject.Find ("bushes-1").GetComponent<Animator> ().enabled = true;
						scissor.GetComponent<Animator> ().enabled = true;
						scissor.GetComponent<AudioSource>().Play();
						Invoke("disableScissorAnimations",1f);
						bushcount++;

				}
				if (coll.gameObject.name == "b2") {
						coll.gameObject.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
						coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
						GameObject.Find ("bushes-2").GetComponent<Animator> ().enabled = true;
						scissor.GetComponent<Animator> ().enabled = true;
						Invoke("disableScissorAnimations",1f);
						scissor.GetComponent<AudioSource>().Play();
						bushcount++;

				}
				if (coll.gameObject.name == "b3") {
						coll.gameObject.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,0f);
						coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
						GameObject.Find ("bushes-3").GetComponent<Animator> ().enabled = true;
						scissor.GetComponent<Animator> ().enabled = true;
						Invoke("disableScissorAnimations",1f);
						scissor.GetComponent<AudioSource>().Play();
						bushcount++;
						
				}
		}
		public void showParticle(){
			Instantiate(StarParticle,Vector2.zero,Quaternion.identity);
			StarParticle.GetComponent<AudioSource>().Play ();
			// nextcount is shared across scripts; only the call that makes it exactly 5 shows and
			// enables the "next" object, e.g. 4 becomes 5.
			nextgenralscript.nextcount++;
			if (nextgenralscript.nextcount == 5) {
					GameObject.Find("next").GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,1f);
					GameObject.Find("next").GetComponent<BoxCollider2D>().enabled=true;
					GameObject.Find("next").GetComponent<nextgenralscript>().enabled=true;
			}

				}

}
