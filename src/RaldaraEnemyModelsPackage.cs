using UnityEngine;

public class RaldaraEnemyModelsPackage : MonoBehaviour
{
    // current enemy model
    public RaldaraEnemyModel currentEnemyModel;
    // enemy models
    public RaldaraEnemyModel[] enemyModelsArray;

    /// <summary>
    /// Deactivates every model and picks the first as the current one, so the array must not be
    /// empty.
    /// </summary>
    public void  InitEnemyModelsPackage()
    {
        // init enemys by deactivate
        for (int i = 0; i < enemyModelsArray.Length; ++i)
        {
            enemyModelsArray[i].gameObject.SetActive(false);
        }

        // set first as current
        currentEnemyModel = enemyModelsArray[0];
    }
}  // enemyModelsPackageScript
