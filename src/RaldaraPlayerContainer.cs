using UnityEngine;

/// <summary>
/// One player script per hero, indexed by hero id; the shown one is current.
/// </summary>
public class RaldaraPlayerContainer : MonoBehaviour
{

	#region Public Vars
	public RaldaraPlayerScript[] playerScriptsArray;
	public RaldaraPlayerScript currentPlayerScript;
	#endregion


	#region Methods
	public void ShowPlayer (int heroID)
	{
		currentPlayerScript.gameObject.SetActive (false);
		currentPlayerScript = playerScriptsArray [heroID];
		currentPlayerScript.gameObject.SetActive (true);
	}
	#endregion
}
