/*
 * Holds an inspector-assigned Level_Details reference and Spline reference, with no behavior of
 * its own.
 */
using UnityEngine;

public class Track_Data : MonoBehaviour {
    public Level_Details LD;
    public Spline S;

}
