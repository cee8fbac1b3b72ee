/*
 * Sets up the level-selection screen. On Start it puts the static counters and flags of many game
 * scripts back to their opening values, then unlocks the first Levelnumber levels. Static fields
 * keep their values across scene loads, so without this reset a level entered again would start
 * from the values left by the previous visit.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectionScene : MonoBehaviour {
	public List<GameObject> LevelsList;
	public List<GameObject> LevelsList2;

	/// <summary>
	/// Static, so it persists between scenes; at its starting value of 1 only the first level is
	/// unlocked.
	/// </summary>
	public static int Levelnumber=1;
	// Use this for initialization
	void Start () {
		//reset important 
		SoupScript.soupitemcount=0;
		SoupScript.flagsoup=true;
		NecklaceScript.objectcount=0;
		HammerScript.nailcount=0;
		HammerScript.flagnail=false;
		HorseScene.count=1;
		HorseScene.flagnecklace=true;
		HorseScene.flaghammer=true;
		HorseScene.flagbowl=true;
		HorseScene.flagtool=false;
		HorseScene.flagshower=false;
		HorseScene.flagbrush=false;
		HorseScene.showertouch=true;
		HorseScene.brushtouch=true;
		CottonRubScript.flagcottonpopup=true;
		BucketScript.flagbucket=true;
		EatingScript.eatingcount=0;
		ItemsMatchScript.itemscount=0;
		ItemsMatchScript.flagbtnclick=true;
		ItemsMatchScript.flageating=false;
		NeedleScript.stichno=0;
		NeedleScript.stichcount=0;
		NeedleScript.flagtablestich=false;
		PickerScript2.itemdrag=false;
		PickerScript2.dirtno=0;
		PickerScript2.dirtitemcount=0;
		ScissorScript.scissorflag=true;
		ScissorScript.scissortouch=true;
		ScissorScript.bushcount=0;
		PickerScript.flagpicker=true;
		PickerScript.itemcount=0;
		PickerScript.flagitem1drag=false;
		PickerScript.flagitem2drag=false;
		BasketScript.basketcount=0;
		MagnetScript.magnetdrag=false;
		MagnetScript.needlecount=0;
		BurgerScript.burgercount=0;
		BurgerScript.flagburger=true;
		CharactersMoveScript.characterindex=0;
		CreamJuiceScript.flagcreamjuice=true;
		CreamJuiceScript.flagcreamjuicedone=false;
		DonutScript.flagdonut=true;
		DonutScript.flagdonut2=false;
		DonutScript.flagplatedonut=false;
		DonutScript.flagtissuedonut=false;
		DonutScript.donutcount=0;
		JuiceScript.flagjuice=true;
		JuiceScript.juicecount=0;
		PizzaScript.pizzacount=0;
		PizzaScript.flagpizza=true;
		PizzaScript.flagpizzascenedone=false;
		PlatesScript.flagplate=false;
		TissueScript.flagtissue=false;
		TeethBrushScript.flagteethbrush=true;
		// Puts the wheel's animator speed back to the full value that SpinScript steps down from.
		SpinScript.speed=1f;
		unlocklevel ();
	
	}
	void ShowRateAndMorefun()
	{
	}
	void unlocklevel()
	{
		// Both lists must hold at least Levelnumber entries. With Levelnumber 3, indices 0, 1 and
		// 2 of LevelsList are shown with clicks enabled, and the same indices of LevelsList2 are
		// hidden.
		for (int i=0; i<Levelnumber; i++) {
			GameObject level=LevelsList[i];
			level.SetActive(true);
			level.GetComponent<BoxCollider2D>().enabled=true;
			LevelsList2[i].SetActive(false);
		}

		}
	void OnMouseDrag()
	{
	}
	// Update is called once per frame
	void Update () {
	
	}
}
