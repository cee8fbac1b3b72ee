/*
 * Runs a timed wake-up sequence through chained Invoke calls. Three seconds after Start, the
 * hammer child of "wakeup" plays its sound and animation. One second later the eyes open. After
 * another 1.5 seconds the water is hidden, the wake-up animation is triggered and colliders on
 * objects "1" to "5" are enabled.
 */
using UnityEngine;

public class WakeupScript : MonoBehaviour {
  // Use this for initialization
  void Start () {
    // Invoke finds the method by its string name, so renaming hammer, makeEyesAnimatorTrue or
    // wakeupAnim means updating these strings.
    Invoke ("hammer", 3f);
  }

  void hammer () {
    GameObject.Find ("wakeup").transform.FindChild ("hammer").GetComponent<AudioSource> ().Play ();
    GameObject.Find ("wakeup").transform.FindChild ("hammer").GetComponent<Animator> ().enabled = true;
    Invoke ("makeEyesAnimatorTrue", 1f);
  }



  void makeEyesAnimatorTrue () {
    // Level 10 animates two characters' eyes. Other levels swap the sleeping lips for the smile by
    // setting their alpha.
    if (SelectionScene.Levelnumber == 10) {
      GameObject.Find ("c-1-eye-close").GetComponent<Animator> ().enabled = true;
      GameObject.Find ("c-2-close-eye").GetComponent<Animator> ().enabled = true;
    } else {
      GameObject.Find ("eye-close").GetComponent<Animator> ().enabled = true;
      GameObject.Find ("sleeplips").GetComponent<Animator> ().enabled = false;
      GameObject.Find ("smile1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
      GameObject.Find ("sleeplips").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
    }

    GameObject.Find ("wakeup").transform.FindChild ("water").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
    Invoke ("wakeupAnim", 1.5f);
  }

  void wakeupAnim () {
    GameObject.Find ("water").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
    GameObject.Find ("wakeup").GetComponent<Animator> ().SetTrigger ("wakeupanim2");
    gridcollider ();
  }


  /// <summary>
  /// Without these colliders the objects get no mouse or trigger events, and this call turns them
  /// on about 5.5 seconds after Start.
  /// </summary>
  void gridcollider () {
    GameObject.Find ("1").GetComponent<Collider2D> ().enabled = true;
    GameObject.Find ("2").GetComponent<Collider2D> ().enabled = true;
    GameObject.Find ("3").GetComponent<Collider2D> ().enabled = true;
    GameObject.Find ("4").GetComponent<Collider2D> ().enabled = true;
    GameObject.Find ("5").GetComponent<Collider2D> ().enabled = true;
  }


  // Update is called once per frame
  void Update () {

  }
}
