/*
 * Keeps an enemy model's renderers so the material on every one of them can be swapped in one
 * call; enemyModelMargin is only stored here.
 */
using UnityEngine;

public class RaldaraEnemyModel : MonoBehaviour
{
    public float enemyModelMargin;

    public MeshRenderer[] meshRenderersArray;
	
	// change material
    public void ChangeMaterialsTo(Material newMaterial)
    {
        for (int i = 0; i < meshRenderersArray.Length; ++i)
        {
            meshRenderersArray[i].material = newMaterial;
        }
    }

}  // enemyModelScript
