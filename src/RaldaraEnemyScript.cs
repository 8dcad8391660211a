/*
 * Moves an enemy each frame along its direction, scaled by the game manager's speed modifier,
 * while it is alive and the game is playable. It also runs the enemy's death and respawn.
 * DestroyEnemy marks it dead and shrinks it to zero scale; the tween's completion calls
 * RespawnEnemy. RespawnEnemy hides the enemy, asks the mission engine whether it may spawn, then
 * picks a model, a material and a position before MakeAlive shows it and scales it back up.
 * ReturnToStartPosition resets the same state in one step without the mission check. The start
 * position and directions are captured once in Awake.
 */
using UnityEngine;

#pragma warning disable 0618 // to handle deprecated stuff

public class RaldaraEnemyScript : MonoBehaviour
{
	[Header("respawn: start position or spawn point?")]
	public bool respawnInStartPosition;

	[Header("is horizontal or vertical?")]
	public bool isHorizontal;
	public bool isVertical;
	public float speedX;
	public float speedY;

	public float dirX;
	public float dirY;

	private float tmpSpeedX;
	private float tmpSpeedY;

	//spawn position
	private Vector3 enemyStartPosition;
	private float startDirX;
	private float startDirY;

	private bool wasStartPositionStored;

	[Header("is enemy alive")]
	public bool isAlive = true;

	public int currentMaterialID;
	public Material [] enemyMaterialsArray;

	[Header("ref to currentModelsPackage set at runtime")]
	public RaldaraEnemyModelsPackage currentModelsPackage;

	void Awake()
	{
		StoreStartPosition();
	}

	void Update()
	{
		if (!isAlive)
		{
			return;
		}

		if (!RaldaraGameManager.refToGameManager.canIPlayTheGame())
		{
			return;
		}

		tmpSpeedX = speedX* RaldaraGameManager.refToGameManager.speedMod;
		tmpSpeedY = speedY* RaldaraGameManager.refToGameManager.speedMod;


		// Each axis moves by dir * speed * speedMod * deltaTime. For example, dirX 1, speedX 2,
		// speedMod 1.5 and deltaTime 0.02 move x by 0.06. z never changes.
		transform.position = new Vector3((transform.position.x + dirX * tmpSpeedX * Time.deltaTime), (transform.position.y + dirY * tmpSpeedY * Time.deltaTime), transform.position.z);
	}

	public void StoreStartPosition()
	{
		// Only the first call records anything, so later calls keep the Awake values used by both
		// respawn paths.
		if (!wasStartPositionStored)
		{
			enemyStartPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			startDirX = dirX;
			startDirY = dirY;
			wasStartPositionStored = true;
		}
	}


	public void SetRandomMaterialForEnemy()
	{
		// The integer overload excludes the maximum, so the ID is 0 or 1 and the array needs at
		// least two materials.
		currentMaterialID = Random.Range(0,2);
		currentModelsPackage.currentEnemyModel.ChangeMaterialsTo (enemyMaterialsArray [currentMaterialID]);
	}

	public void DestroyEnemy()
	{
		isAlive = false;

		SetDeathMaterialForEnemy();
	}

	void SetDeathMaterialForEnemy()
	{
		if (!IsInvoking("RespawnEnemy"))
		{
			// Shrinks to zero over 0.1 seconds, then calls RespawnEnemy.
			LeanTween.scale(gameObject,new Vector3(0f,0f,0f), 0.1f).setEase(LeanTweenType.linear).setOnComplete(RespawnEnemy);
		}
	}

	public void RespawnEnemy()
	{
		// Skips enemies that are already hidden.
		if (gameObject.activeInHierarchy) {

			gameObject.SetActive (false);
			// When spawning is refused, the enemy stays inactive with isAlive false.
			if (RaldaraGameManager.refToGameManager.currentMissionEngine.CheckIfICanSpawnEnemyInCurrentMissionEngine ()) {
				ChangeEnemyModelWithMissionEnemySpawnMod ();
				SetRandomMaterialForEnemy ();

				if (!respawnInStartPosition) {
					RaldaraGameManager.refToGameManager.respawnEnemyAtSpawnPoint (this);
				} else {
					// respawn in start position
					transform.position = enemyStartPosition;
					dirX = startDirX;
					dirY = startDirY;

				}
				currentModelsPackage.currentEnemyModel.gameObject.SetActive (true);
				MakeAlive ();
			}
		}
	}

	void MakeAlive()
	{
		isAlive = true;
		gameObject.SetActive(true);
		// Restores the scale the death tween left at zero.
		LeanTween.scale(gameObject,new Vector3(1f,1f,1f), 0.1f).setEase(LeanTweenType.linear);
	}

	public void ReturnToStartPosition(bool isInContinue = false)
	{
		// Resets scale directly, since a death tween may have left it at zero.
		transform.localScale = new Vector3 (1f, 1f, 1f);
		transform.position = enemyStartPosition;
		if (isInContinue) {
			SetFirstEnemyModelForEndless ();
		} else {
			ChangeEnemyModelWithMissionEnemySpawnMod ();
		}
			
		dirX = startDirX;
		dirY = startDirY;
		SetRandomMaterialForEnemy();
		gameObject.SetActive(true);
		isAlive = true;
	}
		
	public void ChangeEnemyModelWithMissionEnemySpawnMod()
	{
		RaldaraMissionEnemySpawnMod tmpSpawnModModel = RaldaraGameManager.refToGameManager.currentMissionEngine.GetCurrentEnemySpawnMod();
		if (tmpSpawnModModel != null) {
			// Picks a slot in enemiesIndexesArray, whose value indexes enemyModelsArray. For
			// example, indexes {2,5} give model 2 or model 5.
			int randomModelID = Random.Range (0, tmpSpawnModModel.enemiesIndexesArray.Length);
			//set current enemy model to false
			if (currentModelsPackage.enemyModelsArray [tmpSpawnModModel.enemiesIndexesArray [randomModelID]] != currentModelsPackage.currentEnemyModel) {
				currentModelsPackage.currentEnemyModel.gameObject.SetActive (false);
				currentModelsPackage.currentEnemyModel = currentModelsPackage.enemyModelsArray [tmpSpawnModModel.enemiesIndexesArray [randomModelID]];
			} 
			currentModelsPackage.currentEnemyModel.gameObject.SetActive (true);

		} else {
			// Without a spawn mod, the first model is used.
			SetFirstEnemyModelForEndless ();
		}

	}
		
	public void SetFirstEnemyModelForEndless()
	{
		if (currentModelsPackage.currentEnemyModel != currentModelsPackage.enemyModelsArray[0])
		{
			currentModelsPackage.currentEnemyModel.gameObject.SetActive (false);
			currentModelsPackage.currentEnemyModel = currentModelsPackage.enemyModelsArray [0];
		}
		currentModelsPackage.currentEnemyModel.gameObject.SetActive (true);
	}
}
