/*
 * Holds the static nailcount and flagnail, shared by all instances and kept across level loads.
 */
using UnityEngine;

public class HammerScript : MonoBehaviour {
	public static int nailcount;
	public static bool flagnail;
}
