/*
 * Runs the juice station. Dragging item "1" onto the juice point opens a popup in which each of
 * the fruits f-1, f-2 and f-3 can be dropped on the juicer. Each drop raises juicecount and starts
 * two timed steps that move mach2 and the fruit and fill the glass sprites j1 to j5 in turn. After
 * the third fruit, the second step clears the machine, shows the plate and tissue grids and
 * activates juicedone. A later close with juicecount at 3 locks item 1 and shows the star reward.
 * The static fields are shared by every object carrying this script, so the juicer, item 1 and the
 * close button see the same count and fruit name.
 */
using UnityEngine;

public class JuiceScript : MonoBehaviour
{
    public GameObject popup;
    public GameObject point;
    public GameObject platesgrid;
    public GameObject tissuegrid;
    public GameObject juicedone;
    /// <summary>
    /// Fruits juiced in this session; raised once per fruit in OnTriggerEnter2D and reset to 0 only
    /// by the finishing close.
    /// </summary>
    public static int juicecount;
    public GameObject StarParticle;
    /// <summary>
    /// Name of the most recent fruit to reach the juicer; both punchermove steps look the fruit up
    /// by this name.
    /// </summary>
    public static string fruitname;
    /// <summary>
    /// True while item 1 may be picked up; cleared at the juice point and set again by close.
    /// </summary>
    public static bool flagjuice = true;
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
        // Pressing item 1 shows its target point.
        if(flagjuice==true && this.gameObject.name.Equals("1"))
        {
            point.SetActive(true);
        }
        // The close button undoes every lock placed in OnTriggerEnter2D.
        if(this.gameObject.name.Equals("close"))
        {
            popup.SetActive(false);
            GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=true;
            GameObject.Find("1").GetComponent<dragscriptgenaric>().enabled = true;
            point.GetComponent<BoxCollider2D>().enabled=true;         
            platesgrid.SetActive(false);
            tissuegrid.SetActive(false); 
            flagjuice=true;
            // juicecount reaches 3 only after all three fruits; closing earlier just reopens the
            // items.
            if(juicecount==3)
            {
                juicecount=0;
                GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=false;
                // Disabled before Destroy, which takes effect at the end of the frame, so dragging
                // stops at once.
                GameObject.Find("1").GetComponent<dragscriptgenaric>().enabled=false; 
                Destroy(GameObject.Find("1").GetComponent<dragscriptgenaric>());
                // Zero alpha hides these sprites while their objects stay active and can still be
                // found by name.
                point.GetComponent<SpriteRenderer>().color= new Color(1,1,1,0);
                GameObject.Find("i1").GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);

                GameObject.Find("juicedone").transform.localPosition = new Vector2(1.09f,1.72f);
                GameObject.Find("juicedone").transform.localScale = new Vector2(0.7f,0.7f);
                GameObject.Find("big-glass").GetComponent<SpriteRenderer>().sortingOrder= 5;
                GameObject.Find("juicetissue").GetComponent<SpriteRenderer>().sortingOrder= 4;
                GameObject.Find("juiceplate").GetComponent<SpriteRenderer>().sortingOrder= 4;
                ShowStarParticle();
                // Removing the point's collider keeps it from firing the juice point trigger
                // again.
                Destroy(point.GetComponent<BoxCollider2D>());
            }            
        }
    }

    void OnMouseUp()
    {
        // Releasing item 1 without reaching the point hides the point and snaps the item to
        // (0,3.2).
        if(flagjuice==true && this.gameObject.name=="1")
        {
            point.SetActive(false);
            GameObject.Find("1").transform.localPosition = new Vector2(0f,3.2f);
 
        }
    }

    /// <summary>
    /// Runs 1 s after a fruit drop. It removes mach2's earlier CCMoveTo before adding a new one, so
    /// two of them never sit on mach2 at once.
    /// </summary>
    void punchermove1()
    {
        GameObject.Find("juicedrop").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
        Destroy(GameObject.Find("mach2").GetComponent<CCMoveTo>());
        GameObject.Find(fruitname).AddComponent<CCMoveTo>().create(new Vector2(this.transform.position.x+0.4f,this.transform.position.y-1f),1f,true);
        GameObject.Find("mach2").AddComponent<CCMoveTo>().create(new Vector2(-0.48f,1.98f),0.6f,true);
        Invoke("punchermove2",1f);

        // juicecount was already raised in OnTriggerEnter2D before this runs, so the first fruit
        // sees 1 and shows j1, the second shows j3 and the third shows j5.
        if(juicecount==1)
        {
            GameObject.Find("j1").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
        }
        if(juicecount==2)
        {
            GameObject.Find("j3").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
        }
        if(juicecount==3)
        {
            GameObject.Find("j5").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
        }
    }
    /// <summary>
    /// Runs 1 s after punchermove1 and removes both CCMoveTo components it added before sending
    /// mach2 to (1.94,-0.41).
    /// </summary>
    void punchermove2()
    {
        GameObject.Find("juicedrop").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
        Destroy(GameObject.Find(fruitname).GetComponent<CCMoveTo>());
        Destroy(GameObject.Find("mach2").GetComponent<CCMoveTo>());
        GameObject.Find("mach2").AddComponent<CCMoveTo>().create(new Vector2(1.94f,-0.41f),1f,true);
        // Completes each fill step: j2 after the first fruit, j4 after the second.
        if(juicecount==1)
        {
            GameObject.Find("j2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
        }
        if(juicecount==2)
        {
            GameObject.Find("j4").GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
        }
        // After the third fruit, hides the machine, fruits and glass, then opens the grids with
        // "b1" as the value for PlatesScript and TissueScript.
        if(juicecount==3)
        {
            GameObject.Find("mach1").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("mach2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("f-1").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("f-2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("f-3").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);

            GameObject.Find("j1").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("j2").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("j3").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("j4").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("j5").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            GameObject.Find("glass").GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
            platesgrid.SetActive(true);
            tissuegrid.SetActive(true);
            PlatesScript.value="b1";
            TissueScript.tissuevalue = "b1";
            juicedone.SetActive(true);

        }
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Reaching the juice point opens the popup and locks all five items. The point's collider
        // is disabled so it fires once per visit.
        if(coll.gameObject.name=="juicepoint")
        {
            coll.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            popup.SetActive(true);
            flagjuice=false;
            point.SetActive(false);
            GameObject.Find("1").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("2").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("3").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("4").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("5").GetComponent<BoxCollider2D>().enabled=false;
            GameObject.Find("1").GetComponent<dragscriptgenaric>().isdraggging = false;
            GameObject.Find("1").GetComponent<dragscriptgenaric>().enabled = false;
            GameObject.Find("1").transform.localPosition = new Vector2(0f,3.2f);

        }
        // A fruit hitting the juicer has its collider and drag removed, so each fruit counts once
        // and juicecount never goes past 3.
        if(coll.gameObject.name=="f-1" || coll.gameObject.name=="f-2" || coll.gameObject.name=="f-3")
        {
            this.GetComponent<AudioSource>().Play();
            coll.gameObject.GetComponent<BoxCollider2D>().enabled=false;
            coll.gameObject.GetComponent<SpriteRenderer>().sortingOrder= 12;
            // The fruit is placed 0.2 right of and 1.5 above the juicer and drawn at order 12, in
            // front of the machine.
            coll.gameObject.transform.position=new Vector2(this.gameObject.transform.position.x+0.2f,this.gameObject.transform.position.y+1.5f);
            Destroy(coll.gameObject.GetComponent<dragscriptgenaric>());
             GameObject.Find("mach2").AddComponent<CCMoveTo>().create(new Vector2(-0.48f,2.54f),1f,true);
            fruitname = coll.gameObject.name;
            Invoke("punchermove1",1f);
            juicecount++;
        }
    }

    /// <summary>
    /// Shares nextgenralscript.nextcount with DonutScript. Whichever station's star takes it to
    /// exactly 5 starts the characters and hides the grid.
    /// </summary>
    void ShowStarParticle()
    {
        Instantiate(StarParticle, Vector2.zero, Quaternion.identity);
        StarParticle.GetComponent<AudioSource>().Play();
        nextgenralscript.nextcount++;
        if (nextgenralscript.nextcount == 5)
        {
            GameObject.Find("characters").GetComponent<CharactersMoveScript>().enabled = true;
        
            GameObject.Find("grid").SetActive(false);
         
        }
    }
}
