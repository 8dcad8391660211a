using UnityEngine;

/// <summary>
/// The hero that the player steers. Colour id 0 shows playerMaterial1 and id 1 playerMaterial2
/// of the colour change effect engine; player colour n matches enemy material n.
/// </summary>
public class RaldaraPlayerScript : MonoBehaviour
{

	#region Public Vars
	public MeshRenderer[] meshRenderersArray;
	public int currentMaterialId;

	//-- set by RaldaraMissionMod
	public bool rotatePlayer;
	public float rotationSpeed;
	#endregion


	#region Methods
	void Update ()
	{
		if (rotatePlayer && RaldaraGameManager.refToGameManager.canIPlayTheGame ()) {
			transform.Rotate (0f, 0f, rotationSpeed * Time.deltaTime);
		}
	}

	// a tap: the other colour
	public void ChangePlayerMaterial ()
	{
		if (currentMaterialId == 0) {
			SetMaterialID (1);
		} else {
			SetMaterialID (0);
		}

		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyColorChange", 0);
	}


	public void ChangePlayerMaterialToID (int materialID)
	{
		SetMaterialID (materialID);

		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyColorChange", 0);
	}


	public void ChangePlayerMaterialToIDWithoutPointSFX (int materialID)
	{
		SetMaterialID (materialID);
	}


	private void SetMaterialID (int materialID)
	{
		currentMaterialId = materialID;

		Material tmpMaterial = RaldaraGameManager.refToGameManager.colorChangeEffectEngine.playerMaterial1;
		if (materialID == 1) {
			tmpMaterial = RaldaraGameManager.refToGameManager.colorChangeEffectEngine.playerMaterial2;
		}

		for (int i = 0; i < meshRenderersArray.Length; i++) {
			meshRenderersArray [i].material = tmpMaterial;
		}
	}


	public void TurnOffPlayerRotation ()
	{
		rotatePlayer = false;
	}


	public void ResetRotation ()
	{
		rotatePlayer = false;
		transform.rotation = Quaternion.identity;
	}


	/// <summary>
	/// The same colour collects a live enemy; the other colour ends the run (GameOver acts only
	/// in Gameplay, so demo mode goes on).
	/// </summary>
	private void OnTriggerEnter (Collider other)
	{
		if (other.tag == "RaldaraEnemy") {
			RaldaraEnemyScript tmpEnemyScript = other.attachedRigidbody.gameObject.GetComponent<RaldaraEnemyScript> ();
			if (tmpEnemyScript.isAlive) {
				if (tmpEnemyScript.currentMaterialID == currentMaterialId) {
					tmpEnemyScript.DestroyEnemy ();
					RaldaraGameManager.refToGameManager.AddCollectedEnemy (1);
					RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keySameColor", 0);
				} else {
					RaldaraGameManager.refToGameManager.StoreEnemyInCollision (tmpEnemyScript);
					RaldaraGameManager.refToGameManager.GameOver ();
				}
			}
		}
	}
	#endregion
}
