/*
 * Applies a chosen plate design to whichever dish is being served. Each option object named "p1"
 * to "p5" carries this script. When clicked, it takes sprite 0 to 4 from its own listofplates and
 * puts it on the plate chosen by the shared static value: "b1" juiceplate, "b2" burgerplate, "b3"
 * pizzaplate, "b4" creamjuiceplate, "b5" donutplate. It then sets the static flagplate, which the
 * dish scripts read and clear. PizzaScript, for one, sets value to "b3" and checks flagplate
 * together with TissueScript.flagtissue before finishing the pizza.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatesScript : MonoBehaviour
{
    /// <summary>
    /// Filled per instance. Each option object reads only the index that matches its own name, so
    /// "p5" needs at least five entries while "p1" needs one. A shorter list throws
    /// ArgumentOutOfRangeException on click.
    /// </summary>
    public List<Sprite> listofplates;
    /// <summary>
    /// Shared by every plate option. It names the dish whose plate a click changes and is set by
    /// the dish scripts, not here. Any non-null value other than "b1" to "b5" makes a click do
    /// nothing.
    /// </summary>
    public static string value = null;
    /// <summary>
    /// Set true by any successful pick and never cleared here. A dish script must reset it so that
    /// a pick made for an earlier dish is not counted for the next one.
    /// </summary>
    public static bool flagplate;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The outer checks match this object's own name and the inner ones match the shared dish key.
    /// Both use ordinal, case-sensitive string equality. Because the literals are distinct, at most
    /// one branch of each level runs per click. Picking again simply replaces the sprite, and
    /// flagplate stays true.
    /// </summary>
    private void OnMouseDown()
    {
        // "p1" applies sprite index 0. For example, with value "b3" the pizzaplate takes
        // listofplates[0] and becomes opaque.
        if (gameObject.name.Equals("p1"))
        {
            if (value.Equals("b1"))
            {
                // The click sound comes from an AudioSource this object must carry, and it plays
                // only when a dish branch matches.
                GetComponent<AudioSource>().Play();
                // GameObject.Find returns only active objects, so the dish's plate must be active
                // in the scene when the pick happens.
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().sprite=listofplates[0];
                // Full alpha makes the plate visible even if its color had alpha 0 before the
                // first pick. The RGB stays white, so the sprite is not tinted.
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b2"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().sprite = listofplates[0];
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                // flagplate is set the same way whichever dish matched, so the dish identity lives
                // only in value.
                flagplate = true;
            }
            if (value.Equals("b3"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().sprite = listofplates[0];
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if(value.Equals("b4"))
              {
                GetComponent<AudioSource>().Play();
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[0];
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b5"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().sprite = listofplates[0];
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
        }
        // "p2" uses index 1 and otherwise has the same five dish branches as "p1".
        if (gameObject.name.Equals("p2"))
        {

            if (value.Equals("b1"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[1];
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b2"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().sprite = listofplates[1];
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            // PizzaScript sets value to "b3" when its grids open, so picks made then land on
            // pizzaplate.
            if (value.Equals("b3"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().sprite = listofplates[1];
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b4"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[1];
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b5"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().sprite = listofplates[1];
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
        }
        // "p3" uses index 2.
        if (gameObject.name.Equals("p3"))
        {

            if (value.Equals("b1"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[2];
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b2"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().sprite = listofplates[2];
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b3"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().sprite = listofplates[2];
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b4"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[2];
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b5"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().sprite = listofplates[2];
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
        }
        // "p4" uses index 3.
        if (gameObject.name.Equals("p4"))
        {

            if (value.Equals("b1"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[3];
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b2"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().sprite = listofplates[3];
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b3"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().sprite = listofplates[3];
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b4"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[3];
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b5"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().sprite = listofplates[3];
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
        }
        // "p5" uses index 4, the highest, so this instance's list is the one that needs five
        // sprites.
        if(gameObject.name.Equals("p5"))
        {

            if (value.Equals("b1"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[4];
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b2"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().sprite = listofplates[4];
                GameObject.Find("burgerplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b3"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().sprite = listofplates[4];
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b4"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().sprite = listofplates[4];
                GameObject.Find("creamjuiceplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
            if (value.Equals("b5"))
            {
                GetComponent<AudioSource>().Play();
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().sprite = listofplates[4];
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().color = new Color(1f, 1F, 1f, 1F);
                flagplate = true;
            }
        }
    }
}
