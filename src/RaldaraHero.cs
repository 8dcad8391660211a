/*
 * Holds one hero's ID, price, and unlock and selection flags, set in the inspector.
 */
using UnityEngine;

public class RaldaraHero : MonoBehaviour
{

	#region Public Vars

	//-- refs
	public int heroID;
	public int heroPrice;
	public bool isUnlocked;
	public bool isSelected;
	public bool isFacebookUnlock;

	#endregion

}
