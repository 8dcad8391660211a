/*
 * Groups mission engines into one serialized array, set from the Unity Inspector.
 */
using UnityEngine;

public class RaldaraMissionPackage : MonoBehaviour {

	public RaldaraMissionEngine[] missionsArray;
}
