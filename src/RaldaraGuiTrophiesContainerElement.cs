/*
 * Puts one material on every listed mesh renderer, which the container uses to give a trophy model
 * its locked or unlocked look.
 */
using UnityEngine;

public class RaldaraGuiTrophiesContainerElement : MonoBehaviour
{

	#region Public Vars

	//-- refs
	public MeshRenderer[] meshRenderersAray;

	#endregion



	#region Methods
	public void ChangeMeshRendersMaterialTo (Material newMaterial)
	{
		for (int i = 0; i < meshRenderersAray.Length; i++) {
			meshRenderersAray [i].material = newMaterial;
		}
	}
	#endregion
}
