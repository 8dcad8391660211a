/*
 * Shows one trophy model at a time from an array of elements whose index is the trophy ID, and
 * gives it the locked or unlocked material. The currently shown element's GameObject is kept
 * between calls so the next call can hide it first. An ID at or past the array's length only hides
 * the current element.
 */
using UnityEngine;

public class RaldaraGuiTrophiesContainer : MonoBehaviour
{

	#region Public Vars

	//-- refs
	public Material lockedMaterial;
	public Material unlockedMaterial;
	public RaldaraGuiTrophiesContainerElement[] trophiesContainersElementsArray;
	public GameObject currentVisibleContainerElementGameObject;

	#endregion




	#region Private Vars

	private int containerCurrentTrophyID;

	#endregion





	#region Methods
	public void ShowTrophy (int trophyID, bool isUnlocked)
	{
		if (trophyID >= trophiesContainersElementsArray.Length) {
			if (currentVisibleContainerElementGameObject != null) {
				currentVisibleContainerElementGameObject.SetActive (false);
			}
			return;
		}

		// Skips the hide when the same trophy is shown again, so it is not switched off before
		// being switched back on below.
		if (currentVisibleContainerElementGameObject != null && currentVisibleContainerElementGameObject != trophiesContainersElementsArray [trophyID].gameObject) {
			currentVisibleContainerElementGameObject.SetActive (false); //-- hide current
		}
		currentVisibleContainerElementGameObject = trophiesContainersElementsArray [trophyID].gameObject;

		if (isUnlocked) {
			trophiesContainersElementsArray [trophyID].ChangeMeshRendersMaterialTo (unlockedMaterial);
		} else {
			trophiesContainersElementsArray [trophyID].ChangeMeshRendersMaterialTo (lockedMaterial);
		}
		currentVisibleContainerElementGameObject.SetActive (true);

		containerCurrentTrophyID = trophyID;
	}
	#endregion
}
