/*
 * Drives the rubbing mini-game. Each draggable object "1" to "5" carries this component, and when
 * its trigger touches a listed item, that item fades step by step until it is removed. Pressing
 * the mouse on the object shows its point markers and, on some levels, starts its sound or hides a
 * sprite. Releasing it snaps it back to a fixed spot, hides the markers and mutes it. When the
 * last item goes, the object re-enables the other objects' colliders, locks itself in place and
 * reports one finished task through showParticle, whose static counter unlocks the next button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class RubScript : CCLayer {
  /// <summary>
  /// Items this object must rub away. They are matched against colliders by GameObject name, so
  /// their names must differ from each other.
  /// </summary>
  public List<GameObject> itemsList;
  /// <summary>
  /// Markers paired by index with itemsList: entry i belongs to item i, and both lists lose that
  /// index together, so they must start with the same length and order.
  /// </summary>
  public List<GameObject> pointList;
  public GameObject StarParticle;
  /// <summary>
  /// Makes the completion branch run once. Only a branch that matches the current level and object
  /// name clears it.
  /// </summary>
  bool flagitem = true;

  // Use this for initialization
  void Start () {

  }

  /// <summary>
  /// Each level block tests this object's name, so one component behaves differently per object. A
  /// name with no branch for the current level does nothing on press.
  /// </summary>
  void OnMouseDown () {
    if (SelectionScene.Levelnumber == 3) {

      if (this.gameObject.name.Equals ("3")) {
        // Alpha 0 hides the "03" sprite while the object is held. OnMouseUp and the completion
        // branch set it back to 1.
        GameObject.Find ("03").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      } else if (this.gameObject.name.Equals ("4")) {
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
        // On level 3 only this object starts its sound on press. For levels 4, 6, 9 and 10,
        // playback starts when an item is touched in OnTriggerEnter2D.
        GetComponent <AudioSource> ().Play ();
        GetComponent <AudioSource> ().volume = 1;
      }
      if (this.gameObject.name.Equals ("5")) {
        // Doubles the held object's size; OnMouseUp restores scale 1.
        transform.localScale = new Vector2 (2, 2);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      }

    }

    if (SelectionScene.Levelnumber == 4) {
      if (this.gameObject.name.Equals ("3")) {
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      } else if (this.gameObject.name.Equals ("4")) {
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      } 
    }

    if (SelectionScene.Levelnumber == 6) {
      if (this.gameObject.name.Equals ("4")) {
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      } 
    }

    if (SelectionScene.Levelnumber == 9) {
      if (this.gameObject.name.Equals ("2")) {
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      } if (this.gameObject.name.Equals ("4")) {
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      }
    }
    if (SelectionScene.Levelnumber == 10) {
      if (this.gameObject.name.Equals ("3")) {
        GameObject.Find ("03").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      }  if (this.gameObject.name.Equals ("1")) {
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (true);
        }
      }
    }
  }

  /// <summary>
  /// Release undoes the press. Each branch moves the object to a fixed local position, hides its
  /// markers and sets volume to 0 rather than stopping the source. These positions equal the ones
  /// the completion branches in OnTriggerEnter2D use for the same level and name, so changing one
  /// means changing both.
  /// </summary>
  void OnMouseUp () {
    if (SelectionScene.Levelnumber == 3) {

      if (this.gameObject.name.Equals ("3")) {
        GameObject.Find ("03").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
        // Moves whichever object GameObject.Find returns for the name "3", not this transform
        // directly.
        GameObject.Find ("3").transform.localPosition = new Vector2 (-0.17f, -0.17f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      } else if (this.gameObject.name.Equals ("4")) {
        GameObject.Find ("4").transform.localPosition = new Vector2 (0, -1.85f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      } 
      if (this.gameObject.name.Equals ("5")) {
        transform.localScale = new Vector2 (1, 1);
        GameObject.Find ("5").transform.localPosition = new Vector2 (-0.06f, -3.58f);

        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      }

    }

    if (SelectionScene.Levelnumber == 4) {
      if (this.gameObject.name.Equals ("3")) {
        GameObject.Find ("3").transform.localPosition = new Vector2 (-0.12f, -0.2f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      }
      if (this.gameObject.name.Equals ("4")) {
        GameObject.Find ("4").transform.localPosition = new Vector2 (-0.08f, -1.87f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      } 
    }

    if (SelectionScene.Levelnumber == 6) {

      if (this.gameObject.name.Equals ("4")) {
        GameObject.Find ("4").transform.localPosition = new Vector2 (-0.08f, -1.87f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      } 
    }

    if (SelectionScene.Levelnumber == 9) {
      if (this.gameObject.name.Equals ("2")) {
        GameObject.Find ("2").transform.localPosition = new Vector2 (0, 1.49f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      } if (this.gameObject.name.Equals ("4")) {
        GameObject.Find ("4").transform.localPosition = new Vector2 (-0.05f, -1.88f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      }
    }
    if (SelectionScene.Levelnumber == 10) {
      if (this.gameObject.name.Equals ("3")) {
        GameObject.Find ("03").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
        GameObject.Find ("3").transform.localPosition = new Vector2 (-0.17f, -0.17f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      }  if (this.gameObject.name.Equals ("1")) {
        GameObject.Find ("1").transform.localPosition = new Vector2 (0, 3.28f);
        for (int i = 0; i < pointList.Count; i++) {
          pointList [i].SetActive (false);
        }
        GetComponent <AudioSource> ().volume = 0;
      }
    }
  }

  // Update is called once per frame
  void Update () {


  }

  /// <summary>
  /// Runs on each 2D trigger entry, whether or not the mouse is down, and compares the other
  /// collider's name with each remaining item.
  /// </summary>
  void OnTriggerEnter2D (Collider2D coll) {

      for (int i = 0; i < itemsList.Count; i++) {
        GameObject item = itemsList [i];
        // Read before the name test, so pointList needs at least as many entries as itemsList for
        // this index to exist.
        GameObject pointItem = pointList [i];
        if (coll.gameObject.name == item.name) {
          float opacity = getOpacity (item);
        // On these levels each matching contact restarts the sound at full volume, and removing
        // the item mutes it again.
        if (SelectionScene.Levelnumber == 4 || SelectionScene.Levelnumber == 6 || SelectionScene.Levelnumber == 9 ||  SelectionScene.Levelnumber == 10) {
          gameObject.GetComponent <AudioSource> ().Play ();
          gameObject.GetComponent <AudioSource> ().volume = 1;
        }
          // getOpacity reads the alpha on CCLayer's 0 to 255 scale. Each touch lowers the value by
          // 60 while it is above zero. The item counts as finished only when the reading
          // is exactly -45; any other value at or below zero leaves it in the list.
          if (opacity > 0)
            setOpacity (opacity - 60, item);
          else if (opacity == -45) {
            // Example: an item read at 255 goes to 195, 135, 75, 15 and then -45 after five
            // touches, so the sixth touch removes it. Removing index i from both lists keeps them
            // paired.
            itemsList.RemoveAt (i);
            pointItem.SetActive (false);
            pointList.RemoveAt (i);
          if (SelectionScene.Levelnumber == 4 || SelectionScene.Levelnumber == 6 || SelectionScene.Levelnumber == 9 || SelectionScene.Levelnumber == 10) {
            gameObject.GetComponent <AudioSource> ().volume = 0;
          }
          }
        }
        // Checked inside the loop after each item, so completion is noticed on the contact that
        // removes the last item. If the list is already empty when a contact starts, the loop body
        // never runs and nothing happens.
        if (itemsList.Count == 0 && flagitem) {
          // Each completion branch takes the same steps. It enables the colliders of the other
          // four objects and disables this one's so it can no longer be pressed. It then snaps the
          // object to its rest position, removes its drag component, clears flagitem and reports
          // the success. The level and name pair picks which object and which position apply.
          if (SelectionScene.Levelnumber == 3 && this.gameObject.name == "3") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = false;

            GameObject.Find ("03").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
            GameObject.Find ("3").transform.localPosition = new Vector2 (-0.17f, -0.17f);
            // Destroy removes the component at the end of the frame, so from the next frame on the
            // object can no longer be dragged.
            Destroy (GameObject.Find ("3").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }
          if (SelectionScene.Levelnumber == 3 && this.gameObject.name == "4") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = false;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = true;

            GameObject.Find ("4").transform.localPosition = new Vector2 (0, -1.85f);
            Destroy (GameObject.Find ("4").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }

          if (SelectionScene.Levelnumber == 3 && this.gameObject.name == "5") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = false;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").transform.localPosition = new Vector2 (-0.06f, -3.58f);
            Destroy (GameObject.Find ("5").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }

          if (SelectionScene.Levelnumber == 4 && this.gameObject.name == "3") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = false;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            // Only this branch clears the drag flag before the drag component is destroyed.
            GameObject.Find ("3").GetComponent<dragscriptgenaric> ().isdraggging = false;
            GameObject.Find ("3").transform.localPosition = new Vector2 (-0.12f, -0.2f);
            Destroy (GameObject.Find ("3").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }

          if (SelectionScene.Levelnumber == 4 && this.gameObject.name == "4") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = false;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").transform.localPosition = new Vector2 (-0.08f, -1.87f);
            Destroy (GameObject.Find ("4").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }

          if (SelectionScene.Levelnumber == 6 && this.gameObject.name == "4") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = false;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").transform.localPosition = new Vector2 (-0.08f, -1.87f);
            Destroy (GameObject.Find ("4").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }

          if (SelectionScene.Levelnumber == 9 && this.gameObject.name == "2") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = false;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").transform.localPosition = new Vector2 (0, 1.49f);
            Destroy (GameObject.Find ("2").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }

          if (SelectionScene.Levelnumber == 9 && this.gameObject.name == "4") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = false;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").transform.localPosition = new Vector2 (-0.05f, -1.88f);
            Destroy (GameObject.Find ("4").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }

          if (SelectionScene.Levelnumber == 10 && this.gameObject.name == "3") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = false;

            GameObject.Find ("03").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
            GameObject.Find ("3").transform.localPosition = new Vector2 (-0.17f, -0.17f);
            Destroy (GameObject.Find ("3").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }
          if (SelectionScene.Levelnumber == 10 && this.gameObject.name == "1") {
            GameObject.Find ("1").GetComponent<BoxCollider2D> ().enabled = false;
            GameObject.Find ("2").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("4").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("5").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("3").GetComponent<BoxCollider2D> ().enabled = true;
            GameObject.Find ("1").transform.localPosition = new Vector2 (0, 3.28f);
            Destroy (GameObject.Find ("1").GetComponent<dragscriptgenaric> ());
            flagitem = false;
            showParticle ();
          }
        }

      }
  }

  /// <summary>
  /// Called once per completed object. It spawns the star effect at the world origin with no
  /// rotation.
  /// </summary>
  public void showParticle () {
    Instantiate (StarParticle, Vector2.zero, Quaternion.identity);
    // Plays the AudioSource on the StarParticle reference itself, not on the instance Instantiate
    // just returned.
    StarParticle.GetComponent <AudioSource> ().Play ();
    // nextcount is static, so completions from every RubScript in the scene add up. The next
    // button is turned on only when the count equals exactly 5: that call sets its alpha to 1 and
    // enables its collider and script, and later calls skip this block.
    nextgenralscript.nextcount++;
    if (nextgenralscript.nextcount == 5) {
      GameObject.Find ("next").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
      GameObject.Find ("next").GetComponent<BoxCollider2D> ().enabled = true;
      GameObject.Find ("next").GetComponent<nextgenralscript> ().enabled = true;
    }
  }
}
