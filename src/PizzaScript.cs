/*
 * Runs the pizza station. One script class sits on several objects and branches on each object's
 * own name, while static fields carry state between those instances and to the plate and napkin
 * scripts. Dragging object "3" into "pizzapoint" opens the popup and freezes objects "1" to "5".
 * Dropping "pi1", "pi2" and "pi3" onto this object counts them, and the third drop opens the plate
 * and napkin grids and shows the finished pizza. Pressing "close" restores the scene, and if both
 * a plate and a napkin were picked for the pizza, it locks "3" and plays the reward.
 */
using UnityEngine;

public class PizzaScript : MonoBehaviour
{
    public GameObject popup;
    public GameObject point;
    /// <summary>
    /// Shared by every instance. It is true while the popup is closed, so "3" shows its guide point
    /// and snaps back on release, and false while the popup is open.
    /// </summary>
    public  static bool flagpizza = true;
    public GameObject platesgrid;
    public GameObject tissuegrid;
    /// <summary>
    /// Counts ingredient drops across all instances. Only the exact value 3 triggers the reveal in
    /// makeGridsTrue, so any later increment does nothing.
    /// </summary>
    public static int pizzacount;
    public GameObject pizzadone;
    /// <summary>
    /// Set once three ingredients are placed. From then on, opening and closing the popup moves the
    /// finished pizza and changes its draw order.
    /// </summary>
    public static bool flagpizzascenedone;
    public GameObject StarParticle;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    private void OnMouseDown()
    {
        // Pressing "3" shows the guide point only while the popup is closed.
        if (flagpizza == true && gameObject.name.Equals("3"))
        {
            point.SetActive(true);
        }
        // The close button undoes the opening step in OnTriggerEnter2D: colliders and dragging
        // come back, the grids hide and flagpizza returns to true.
        if (gameObject.name.Equals("close"))
        {
            popup.SetActive(false);
            GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = true;
            GameObject.Find("3").GetComponent<dragscriptgenaric>().enabled = true;
            point.GetComponent<BoxCollider2D>().enabled = true;
            platesgrid.SetActive(false);
            tissuegrid.SetActive(false);
            flagpizza = true;
            // Puts the finished pizza back at its scene spot with low sorting orders (items and
            // base 5, bread 4, plate 3, napkin 2), so the stack keeps the same layering as in the
            // popup.
            if (flagpizzascenedone == true)
            {
                GameObject.Find("pizzadone").transform.localPosition = new Vector2(0.09f, -4.22f);
                // Making "i2" transparent rather than deactivating it keeps it findable, because
                // GameObject.Find returns only active objects, and the completion step below finds
                // it again.
                GameObject.Find("i2").GetComponent<SpriteRenderer>().color = new Color(1F, 1F, 1F, 0F);
                GameObject.Find("pizzadone").GetComponent<SpriteRenderer>().sortingOrder = 5;
                GameObject.Find("pitem1").GetComponent<SpriteRenderer>().sortingOrder = 5;
                GameObject.Find("pitem2").GetComponent<SpriteRenderer>().sortingOrder = 5;
                GameObject.Find("pitem3").GetComponent<SpriteRenderer>().sortingOrder = 5;
                GameObject.Find("pitem4bread").GetComponent<SpriteRenderer>().sortingOrder = 4;
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().sortingOrder = 3;
                GameObject.Find("pizzatissue").GetComponent<SpriteRenderer>().sortingOrder = 2;

            }
            // Both flags are true only when a plate and a napkin were picked while the grids
            // served the pizza. This undoes the re-enabling just done for "3" by disabling its
            // collider and removing its drag component. Clearing the flags makes the reward fire
            // once per completion.
            if (TissueScript.flagtissue == true && PlatesScript.flagplate == true)
            {
                GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("3").GetComponent<dragscriptgenaric>().enabled = false;
                Destroy(GameObject.Find("3").GetComponent<dragscriptgenaric>());
                point.GetComponent<SpriteRenderer>().color = new Color(1F, 1F, 1F, 0F);
                GameObject.Find("i2").GetComponent<SpriteRenderer>().color = new Color(1F, 1F, 1F, 0F);
                TissueScript.flagtissue = false;
                PlatesScript.flagplate = false;
                ShowStarParticle();
            }
        

        }
    }

    private void OnMouseUp()
    {
        // On release while the popup is closed, the guide point hides and "3" snaps back to
        // (-0.03, -0.23). While the popup is open, flagpizza is false and this is skipped.
        if (flagpizza == true && gameObject.name == "3")
        {
            point.SetActive(false);
            GameObject.Find("3").transform.localPosition = new Vector2(-0.03f, -0.23f);

        }
    }

    void makeGridsTrue()
    {
        // Called once per ingredient drop. Three drops take the count through 1, 2 and 3, and the
        // third one opens both grids, shows the finished pizza and points the plate and napkin
        // scripts at it.
        pizzacount++;
        if (pizzacount == 3)
        {
            platesgrid.SetActive(true);
            tissuegrid.SetActive(true);
            pizzadone.SetActive(true);
            // "b3" tells the plate and napkin scripts that their clicks now apply to the pizza
            // objects. Picks made for another dish don't count for the pizza.
            PlatesScript.flagplate = false;
            TissueScript.flagtissue = false;
            PlatesScript.value = "b3";
            TissueScript.tissuevalue = "b3";
            flagpizzascenedone = true;
             // The loose bread and the three ingredients turn transparent, leaving the finished
             // pizza in their place.
             GameObject.Find("pizzabread").GetComponent<SpriteRenderer>().color = new Color(1F, 1F, 1F, 0F);
             GameObject.Find("pi2").GetComponent<SpriteRenderer>().color = new Color(1F, 1F, 1F, 0F);
             GameObject.Find("pi1").GetComponent<SpriteRenderer>().color = new Color(1F, 1F, 1F, 0F);
             GameObject.Find("pi3").GetComponent<SpriteRenderer>().color = new Color(1F, 1F, 1F, 0F);
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "pizzapoint")
        {
            // Disabling pizzapoint's collider stops it from triggering again while the popup is
            // open.
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            popup.SetActive(true);
            flagpizza = false;
            point.SetActive(false);
            // With the pizza already built, the popup shows it beside the grids at higher sorting
            // orders (items 16, base and bread 15, plate 12, napkin 11), keeping the closed
            // layout's stacking.
            if (flagpizzascenedone == true)
            {
                GameObject.Find("pizzadone").transform.localPosition = new Vector2(-0.92f, -2.96f);
                platesgrid.SetActive(true);
                tissuegrid.SetActive(true);
                // Another dish may have used the grids since: its picks don't count for the pizza,
                // and the grids serve the pizza again.
                if (PlatesScript.value != "b3")
                {
                    PlatesScript.flagplate = false;
                    TissueScript.flagtissue = false;
                }
                PlatesScript.value = "b3";
                TissueScript.tissuevalue = "b3";
                GameObject.Find("pizzadone").GetComponent<SpriteRenderer>().sortingOrder = 15;
                GameObject.Find("pitem1").GetComponent<SpriteRenderer>().sortingOrder = 16;
                GameObject.Find("pitem2").GetComponent<SpriteRenderer>().sortingOrder = 16;
                GameObject.Find("pitem3").GetComponent<SpriteRenderer>().sortingOrder = 16;
                GameObject.Find("pitem4bread").GetComponent<SpriteRenderer>().sortingOrder = 15;
                GameObject.Find("pizzaplate").GetComponent<SpriteRenderer>().sortingOrder = 12;
                GameObject.Find("pizzatissue").GetComponent<SpriteRenderer>().sortingOrder = 11;
            }
            // Objects "1" to "5" stop taking clicks, and "3" stops dragging and returns to its
            // start position, so none of them can be pressed or dragged while the popup is open.
            GameObject.Find("1").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("2").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("3").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("4").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("5").GetComponent<BoxCollider2D>().enabled = false;
            GameObject.Find("3").GetComponent<dragscriptgenaric>().isdraggging = false;
            GameObject.Find("3").GetComponent<dragscriptgenaric>().enabled = false;
            GameObject.Find("3").transform.localPosition = new Vector2(-0.03f, -0.23f);
        }
        // Each piece snaps onto this object and loses its collider and drag component so it stays
        // put. It then counts toward the three drops makeGridsTrue needs. The three branches
        // differ only in the name they match.
        if(coll.gameObject.name == "pi1")
        {
            // Needs an AudioSource on this object.
            GetComponent<AudioSource>().Play();
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            coll.gameObject.transform.position = gameObject.transform.position;
            Destroy(coll.gameObject.GetComponent<dragscriptgenaric>());
            makeGridsTrue();

        }
        if (coll.gameObject.name == "pi2")
        {
            GetComponent<AudioSource>().Play();
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            coll.gameObject.transform.position= gameObject.transform.position;
            Destroy(coll.gameObject.GetComponent<dragscriptgenaric>());
            makeGridsTrue();
        }
        if (coll.gameObject.name == "pi3")
        {
            GetComponent<AudioSource>().Play();
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            coll.gameObject.transform.position = gameObject.transform.position;
            Destroy(coll.gameObject.GetComponent<dragscriptgenaric>());
            makeGridsTrue();
        }

    }
    void ShowStarParticle()
    {
        // Spawns the star burst at the world origin and plays the spawned copy's sound.
        Instantiate(StarParticle, Vector2.zero, Quaternion.identity).GetComponent<AudioSource>().Play();
        // Each completion adds one to the static nextgenralscript.nextcount. At exactly 5, the
        // characters' movement script is enabled and the object named "grid" is hidden.
        nextgenralscript.nextcount++;
        if (nextgenralscript.nextcount == 5)
        {

            GameObject.Find("characters").GetComponent<CharactersMoveScript>().enabled = true;
            GameObject.Find("grid").SetActive(false);
        }
    }
}
