/*
 * Runs the donut station. Dragging item "5" onto the donut point opens a popup. On the first
 * visit, a chain of timed Invoke calls plays the cutter animation and shows the oven. Dragging the
 * donut into the oven starts a second chain that reveals donut2, then finaldonut, then the plate
 * and tissue grids. Pressing close restores the other items and, once both grid flags are set,
 * locks item 5 and shows the star reward. The static fields are shared by every object carrying
 * this script, which lets the trigger object, the oven and the close button see each other's
 * progress.
 */
using UnityEngine;

public class DonutScript : MonoBehaviour
{
    public GameObject popup;
    public GameObject point;
    /// <summary>
    /// Set only in cuttergoing; until then the oven branch of OnTriggerEnter2D ignores the donut.
    /// </summary>
    public static bool flagdonut2;
    public GameObject platesgrid;
    public GameObject tissuegrid;
    /// <summary>
    /// Both grid flags are set together in makeGridsTrue, and the close handler finishes the
    /// station only when both are true.
    /// </summary>
    public static bool flagplatedonut;
    public static bool flagtissuedonut;
    public GameObject StarParticle;

    /// <summary>
    /// True while item 5 may be picked up; cleared on reaching the donut point and set again by
    /// close.
    /// </summary>
    public static bool flagdonut = true;
    /// <summary>
    /// Counts entries to the donut point so the cutter sequence is scheduled only on the first one.
    /// </summary>
    public static int donutcount = 0;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnMouseDown()
    {
        // Pressing item 5 shows its target point and snaps 5 to its rest position (0,-3.65).
        if(flagdonut==true && this.gameObject.name=="5")
        {
            point.SetActive(true);
            GameObject.Find("5").transform.localPosition = new Vector2(0,-3.65f);
 
        }
        // The close button undoes every lock placed in OnTriggerEnter2D, so the other four items
        // can be used again.
        if(this.gameObject.name.Equals("close"))
        {
            popup.SetActive(false);
            GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled = true;
            point.GetComponent<BoxCollider2D>().enabled=true;        
            platesgrid.SetActive(false);
            tissuegrid.SetActive(false);

            // Moves donutdone back from the popup position (-0.61,-2.25) set in OnTriggerEnter2D
            // and shrinks it to 0.7.
            GameObject.Find("donutdone").transform.localScale = new Vector2(0.7f,0.7f);
            GameObject.Find("donutdone").transform.localPosition = new Vector2(2.35f,-4.59f);

            flagdonut=true;

            // Both flags become true only at the end of makeGridsTrue; closing earlier just
            // reopens the items so the player can come back.
            if(flagplatedonut==true && flagtissuedonut==true)
            {
                // Destroy takes effect at the end of the frame, so the drag script and collider
                // are disabled first to stop dragging at once.
                GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=false;
                GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled=false; //for disable drag
                Destroy(GameObject.Find("5").GetComponent<dragscriptgenaric>());
                // Zero alpha hides a sprite but keeps its object active, so later GameObject.Find
                // calls, which return only active objects, still find it.
                point.GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
                GameObject.Find("i5").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);

                // Layers the finished set with the tissue (6) over the plate donut (5) over the
                // plate (4).
                GameObject.Find("platedonut").GetComponent<SpriteRenderer>().sortingOrder= 5;
                GameObject.Find("donuttissue").GetComponent<SpriteRenderer>().sortingOrder= 6;
                GameObject.Find("donutplate").GetComponent<SpriteRenderer>().sortingOrder= 4;
                ShowStarParticle();
            }  
        }
    }

    void OnMouseUp()
    {
        // Releasing item 5 without reaching the point hides the point and snaps the item back.
        if(flagdonut==true && this.gameObject.name=="5")
        {
            point.SetActive(false);
            GameObject.Find("5").transform.localPosition = new Vector2(0,-3.65f);
        }
    }
    /// <summary>
    /// Runs 2 s after makeCutterAnimatortrue, 3 s after the trigger. It enables the donut's
    /// collider and sets flagdonut2, so only now can the donut reach the oven.
    /// </summary>
    void cuttergoing()
    {
        GameObject.Find("donut-cutter").GetComponent<Animator>().SetTrigger("donutanim");
        GameObject.Find("donut-bread").GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
        GameObject.Find("oven").GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
        GameObject.Find("donut").GetComponent<BoxCollider2D>().enabled = true;
        flagdonut2=true;
    }

    void makeCutterAnimatortrue()
    {
        // The animator is enabled here, 2 s before cuttergoing fires its trigger.
        GameObject.Find("donut-cutter").GetComponent<Animator>().enabled = true;
        Invoke("cuttergoing",2f);
    }
    /// <summary>
    /// Called 1 s after the oven hit. Each step swaps the visible sprite and schedules the next a
    /// second later: donut2 at 1 s, finaldonut at 2 s, plate donut and grids at 3 s.
    /// </summary>
    void donut2Visible()
    {
        GameObject.Find("donut").GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
        GameObject.Find("donut2").GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
        Invoke("finaldonutVisible",1f);
    }
    void finaldonutVisible()
    {
        GameObject.Find("donut2").GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
        GameObject.Find("finaldonut").GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
        Invoke("makeGridsTrue",1f);
    }
    /// <summary>
    /// Last step of the oven chain; its two flags let the next close finish the station.
    /// </summary>
    void makeGridsTrue()
    {
        GameObject.Find("finaldonut").GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
        GameObject.Find("oven").GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
        GameObject.Find("platedonut").GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
        platesgrid.SetActive(true);
        tissuegrid.SetActive(true);
        flagplatedonut=true;
        flagtissuedonut=true;
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Reaching the donut point opens the popup and locks all five items. The point's own
        // collider is disabled so it fires once per visit.
        if(coll.gameObject.name=="donutpoint")
        {
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            popup.SetActive(true);
            flagdonut=false;
            PlatesScript.value="b5"; //for placing the right plate
            TissueScript.tissuevalue = "b5";
            GameObject.Find("donutdone").transform.localPosition = new Vector2(-0.61f,-2.25f);
            point.SetActive(false);
            GameObject.Find("5").transform.localPosition = new Vector2(0,-3.65f);
            GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=false;
            // isdraggging is cleared before the drag script is disabled so the script is not left
            // mid-drag.
            GameObject.Find("5").GetComponent<dragscriptgenaric>().isdraggging = false;
            GameObject.Find("5").GetComponent<dragscriptgenaric>().enabled = false;
            GameObject.Find("5").transform.localPosition = new Vector2(0,-3.65f);
            // First entry: donutcount goes from 0 to 1 and the cutter sequence is scheduled. Any
            // later entry hides the cutter instead.
            if(donutcount==0)
            {
                donutcount++;
                Invoke("makeCutterAnimatortrue",1f);
            }
            else
            {
                GameObject.Find("donut-cutter").GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
            }
        }
        // Fires only after cuttergoing. The oven's collider is turned off so the sound and the
        // chain start once.
        if(flagdonut2==true && coll.gameObject.name=="oven")         
        {
             coll.gameObject.GetComponent<AudioSource>().Play();
             coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
             GameObject.Find("donut").GetComponent<BoxCollider2D>().enabled=false;
             GameObject.Find("donut").transform.localPosition = new Vector2(-0.18f,0.41f);
             GameObject.Find("donut").GetComponent<dragscriptgenaric>().isdraggging=false;
             GameObject.Find("donut").GetComponent<dragscriptgenaric>().enabled=false;
            Invoke("donut2Visible",1f);
        }
    }

    /// <summary>
    /// nextgenralscript.nextcount is also raised by JuiceScript. The call that takes it to exactly
    /// 5 starts the characters and hides the grid.
    /// </summary>
    void ShowStarParticle()
    {
        Instantiate(StarParticle, Vector2.zero,Quaternion.identity);
        StarParticle.GetComponent<AudioSource>().Play();
        nextgenralscript.nextcount++;
        if (nextgenralscript.nextcount == 5)
        {
            GameObject.Find("characters").GetComponent<CharactersMoveScript>().enabled = true;
        
            GameObject.Find("grid").SetActive(false);
         
        }
    }
}
