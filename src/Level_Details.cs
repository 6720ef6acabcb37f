/*
 * Holds three per-level numbers set in the scene; it has no behaviour.
 */
using UnityEngine;

public class Level_Details : MonoBehaviour {

	public int Max_Hits, Full_Credits, Half_Credits;

}
