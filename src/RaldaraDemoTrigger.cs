using UnityEngine;

// this script is used for trigger

public class RaldaraDemoTrigger : MonoBehaviour
{
    public RaldaraPlayerScript playerScript;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Copies an enemy's colour onto the player when they touch and the colours differ.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "RaldaraEnemy")
        {
            // The tagged collider must have an attached rigidbody carrying the enemy script.
            RaldaraEnemyScript tmpEnemyScript = other.attachedRigidbody.gameObject.GetComponent<RaldaraEnemyScript>();
            if( tmpEnemyScript.isAlive )
            {
                // same color try
                if (tmpEnemyScript.currentMaterialID != playerScript.currentMaterialId)
                {
                    // hit enemy
                    playerScript.ChangePlayerMaterialToID(tmpEnemyScript.currentMaterialID);
                }
            }
        }
    }

}  // demoTriggerScript  
