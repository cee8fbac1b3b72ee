/*
 * Holds one static objectcount, shared by all instances and kept across level loads.
 */
using UnityEngine;

public class NecklaceScript : MonoBehaviour {
	public static int objectcount;
}
