/*
 * Shows one grid panel from itemList at a time, chosen by the name of the UI button just clicked.
 * ButtonClick plays this object's sound, maps the names "1" to "5" onto indices 0 to 4, and
 * makeGridVisible activates that entry and deactivates every other one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
public class GridButtonScript : MonoBehaviour {

	public List<GameObject> itemList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){

	}
	void makeGridVisible(int index)
	{
		// If index is past the end of itemList, every item is deactivated.
		for(int i=0;i<itemList.Count;i++)
		{
			GameObject item = itemList[i];
			if(i==index){
				item.SetActive(true);
			}
			else{

				item.SetActive(false);
			}
		}
	}
	public void ButtonClick(){
		string btnname = EventSystem.current.currentSelectedGameObject.name;

		GetComponent<AudioSource>().Play();
		// Any other button name still plays the sound but leaves the panels unchanged.
		if(btnname.Equals("1")){
			makeGridVisible(0);
		}
		if(btnname.Equals("2")){
			makeGridVisible(1);
		}
		if(btnname.Equals("3")){
			makeGridVisible(2);
		}
		if(btnname.Equals("4")){
			makeGridVisible(3);
		}
		if(btnname.Equals("5")){
			makeGridVisible(4);
		}
	}


}
