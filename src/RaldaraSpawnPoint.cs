using UnityEngine;

/// <summary>
/// Where a collected enemy comes back, and the direction it then moves in.
/// </summary>
public class RaldaraSpawnPoint : MonoBehaviour
{

	#region Public Vars
	public float dirX;
	public float dirY;
	#endregion


	#region Methods
	public void spawnEnemyInPoint (RaldaraEnemyScript enemyScript)
	{
		enemyScript.transform.position = transform.position;
		enemyScript.dirX = dirX;
		enemyScript.dirY = dirY;
	}
	#endregion
}
