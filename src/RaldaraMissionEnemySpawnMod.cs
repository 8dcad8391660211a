/*
 * Decides from the shared current score whether this spawn mod is active: it turns on at
 * modStartScore inclusive and off at modEndScore exclusive, where an end of 0 means no end.
 */
using UnityEngine;

public class RaldaraMissionEnemySpawnMod : MonoBehaviour {

    [Header("at which score turn mod on?")]
    public int modStartScore;

    [Header("at which score turn mod off?")]
    [Header("if 0 - it will never end, only next mod overrides it")]
    [Header("!!! only one mod is enabled at the same time !!!")]
    public int modEndScore;

    [Header("array with enemies indexes to use")]
    public int[] enemiesIndexesArray;

	public bool IsModEnabled()
    {
        bool tmpResult = false;
        if (RaldaraGameManager.refToGameManager.gameDataEngine.currentScore >= this.modStartScore)
        {

            // For example, start 10 and end 20 is on for scores 10 to 19.
            if (this.modEndScore == 0  || RaldaraGameManager.refToGameManager.gameDataEngine.currentScore < this.modEndScore)
            {
                tmpResult = true;
            }
        }        

        return tmpResult;
    }



}
