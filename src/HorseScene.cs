using UnityEngine;

/// <summary>
/// Touch flags shared by the horse level's tools; SelectionScene resets them.
/// </summary>
public class HorseScene : MonoBehaviour {
	public static int count;
	public static bool flagnecklace;
	public static bool flaghammer;
	public static bool flagbowl;
	public static bool flagtool;
	public static bool flagshower;
	public static bool flagbrush;
	public static bool showertouch;
	public static bool brushtouch;
}
