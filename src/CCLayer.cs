/*
 * Makes a sprite object follow the pointer while pressed, and offers helpers that find objects and
 * change their visibility, opacity and clickability. Unity's mouse callbacks call the three
 * virtual Touch methods, which subclasses may override: press sets isdragging, release clears it,
 * and drag moves the object only while it is set. The helpers all work through the given object's
 * SpriteRenderer or BoxCollider2D.
 */
using UnityEngine;

public class CCLayer : MonoBehaviour {
	/// <summary>
	/// Set only by TouchBegan and cleared only by TouchEnded; it gates the move in TouchMoved.
	/// </summary>
	protected  bool isdragging = false; // touch flag

	// Use this for initialization
	void Start () {
	
	}
	public virtual void init() {
		print ("CClayer init");
		}
	void OnMouseDown()
	{
		TouchBegan ();
	}
	void OnMouseUp()
	{
		TouchEnded ();
	}
	void OnMouseDrag()
	{
		TouchMoved ();
	}
	public virtual void TouchBegan(){
		print ("CClayer TouchBegan");
		isdragging = true;
		}
	public virtual void TouchEnded(){
		print ("CClayer TouchEnded");
		isdragging = false;
		}
	public virtual void TouchMoved(){
				print ("CClayer TouchMoved");
			Vector2 touchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			if (isdragging) {

					// The Vector2 widens back to a Vector3 with z = 0, so the object is placed on
					// the z = 0 plane whatever depth it had.
					transform.position = touchPosition;
				}
		}
	protected  bool CheckObject(string name)
	{
		return gameObject.name.Equals (name);
	}
	protected void SetActive(GameObject obj,bool active)
	{
		obj.SetActive (active);
			}
	protected GameObject Find(string name)
	{
		return GameObject.Find (name);
	}
	protected GameObject FindChild(string name)
	{
		return transform.FindChild (name).gameObject;
	}
	protected void SetVisible(GameObject obj ,bool visible)
	{
		// Both branches reset the tint to white, so any colour on the sprite is lost; only the
		// alpha differs.
		if (visible) {
			obj.GetComponent<SpriteRenderer>().color=new Color (1f, 1f, 1f, 1f);
		} else {
			obj.GetComponent<SpriteRenderer>().color=new Color (1f, 1f, 1f,0f);
				}
	}
	protected void SetVisible(string objname ,bool visible)
	{
		GameObject obj=Find (objname);
		if (visible) {
			obj.GetComponent<SpriteRenderer>().color=new Color (1f, 1f, 1f, 1f);
		} else {
			obj.GetComponent<SpriteRenderer>().color=new Color (1f, 1f, 1f,0f);
		}
	}
	protected bool IsVisible(GameObject obj)
	{
		float alpha=obj.GetComponent<SpriteRenderer>().color.a;
		// Only full opacity counts as visible: a sprite faded to alpha 0.5 passes both tests and
		// returns false.
		if (alpha <= 0f) {
			return false;
		}  else if (alpha >= 1f) {
			return true;
				}
		return false;
	}
	protected bool IsVisible(string objname)
	{
		GameObject obj=Find (objname);
		float alpha=obj.GetComponent<SpriteRenderer>().color.a;
		if (alpha <= 0f) {
			return false;
		}  else if (alpha >= 1f) {
			return true;
		}
		return false;
	}
	protected void setOpacity(float opacity , GameObject obj)
	{
		// Opacity is on a 0 to 255 scale: 127.5 becomes alpha 0.5, and getOpacity turns that back
		// into 127.5.
		obj.GetComponent<SpriteRenderer>().color=new Color(1f,1f,1f,opacity/255);
			}
	protected float getOpacity(GameObject obj)
	{
		return obj.GetComponent<SpriteRenderer>().color.a*255;
	}
	protected SpriteRenderer getSpriteRendrer(GameObject obj)
	{
		return obj.GetComponent<SpriteRenderer> ();
	}
	protected void setDraggable(GameObject obj , bool drag)
	{
		// Unity's mouse callbacks need an enabled collider, so turning the BoxCollider2D off also
		// stops presses and drags reaching the object.
		obj.GetComponent<BoxCollider2D> ().enabled = drag;
	}
	protected bool IsDraggable(GameObject obj)
	{
		return obj.GetComponent<BoxCollider2D> ().enabled;
	}
	protected bool IsDraggable(string objname)
	{
		GameObject obj=Find (objname);
		return obj.GetComponent<BoxCollider2D> ().enabled;
	}
}
