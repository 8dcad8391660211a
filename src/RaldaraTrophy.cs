using UnityEngine;

/// <summary>
/// Per-trophy data. unlockedDate stays "" while locked; dates are saved joined with 'A', so a
/// date holds no 'A'.
/// </summary>
public class RaldaraTrophy : MonoBehaviour
{

	#region Public Vars

	//-- refs
	public int trophyID;
	public RaldaraTrophyType trophyType;
	public int trophyValue;
	public string achievementID;
	public bool isUnlocked;
	public string unlockedDate = string.Empty;

	#endregion

}
