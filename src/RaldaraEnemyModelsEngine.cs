/*
 * Hands out pre-built model packages to enemies by index. The package is initialized, which hides
 * all its models and selects the first, then stored on the enemy and reparented under the enemy's
 * transform with its local placement kept.
 */
using UnityEngine;

public class RaldaraEnemyModelsEngine : MonoBehaviour
{
    public RaldaraEnemyModelsPackage[] modlesPackagesArray;

    // init model package for enemy
    public void InitModelsPackageForEnemy(RaldaraEnemyScript enemyScript, int packageIndex)
    {
        // An index past the end logs an error and returns before the enemy is changed.
        if( packageIndex >= modlesPackagesArray.Length )
        {
            Debug.Log("ERROR in InitModelsPackageForEnemy, too many models to create");
            return;
        }

        // init enemy models
        enemyScript.currentModelsPackage = modlesPackagesArray[packageIndex];
        enemyScript.currentModelsPackage.InitEnemyModelsPackage();

        // set new parent
        modlesPackagesArray[packageIndex].transform.SetParent(enemyScript.transform, false);
    }

}  // enemyModelsEngine
