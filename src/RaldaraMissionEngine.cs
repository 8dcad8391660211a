/*
 * Describes one mission configured in the Unity inspector and answers game-flow questions using
 * the current score and collected-enemy count held by the game manager's data engine. It prepares
 * and resets the mission's enemies and picks the active mission mod and enemy spawn mod from their
 * arrays. It can cap spawning at the collect target and reports completion once to the game
 * manager. RestartMission clears the cached mod state and the completion flag, so each new run
 * starts with a fresh mod choice and can complete again.
 */
using UnityEngine;

public class RaldaraMissionEngine : MonoBehaviour {

    [Header("-- Was this mission completed?")]
    public bool wasCompleted;
    public RaldaraMissionType missionType;

    public int missionCollectTarget;
    public string missionName = string.Empty;
    public float levelStartSpeedMod = 1.0f;

    [Header("-- Mission bonus")]
    public int missionBonus = 50;
    /// <summary>
    /// When true, CheckIfICanSpawnEnemyInCurrentMissionEngine refuses a spawn once collected
    /// enemies plus the length of enemiesArray would exceed missionCollectTarget.
    /// </summary>
    public bool spawnOnlyTargetAmountOfEnemies;
    public int missionID;
    public RaldaraSpawnPoint[] hSpawnPoints;
    public RaldaraSpawnPoint[] vSpawnPoints;
    public RaldaraEnemyScript[] enemiesArray;
    public AudioClip[] missionMusicsArray;
    [Header("-- Mission modyfiers array")]
    public RaldaraMissionMod[] missionModAray;

    [Header("-- Mission enemy spawn mods")]
    public RaldaraMissionEnemySpawnMod[] missionEnemySpawnModArray;


    [Header("-- Mission background colors array")]
    public Color[] missionBackgroundsColorsArray;

    private RaldaraMissionMod currentMissionMod;

    private bool wasMisionCompleteInfoShown;


    public void InitEnemyModelsForMission()
    {
        for (int i = 0; i < this.enemiesArray.Length; i++)
        {
            RaldaraGameManager.refToGameManager.enemyModelsEngine.InitModelsPackageForEnemy(this.enemiesArray[i], i);
           
        }       
    }

    public void RestartMissionEnemies(bool isInContinue = false)
    {
        for (int i = 0; i < this.enemiesArray.Length; i++)
        {
            this.enemiesArray[i].StoreStartPosition();
            this.enemiesArray[i].ReturnToStartPosition(isInContinue);
        }
    }


    public void RestartMission()
    {
        this.RestartMissionEnemies();
        this.currentMissionMod = null;

        // Clearing the cached mod and setting the score marker to -1, which no real score equals,
        // forces the next GetCurrentMissionMod call to rescan. It then calls OnThisModEnable again
        // even if the same mod and score return.
        this.lastCheckedScoreForMissionMod = -1;
        this.wasMisionCompleteInfoShown = false;
    }

	
    public RaldaraMissionEnemySpawnMod GetCurrentEnemySpawnMod()
    {
        RaldaraMissionEnemySpawnMod tmpResult = null;
        // Later entries win: the loop keeps the last enabled mod, so when ranges overlap, the one
        // further down the array is returned. The result is null if none is enabled.
        for (int i = 0; i < this.missionEnemySpawnModArray.Length; i++)
        {
            if (this.missionEnemySpawnModArray[i].IsModEnabled())
            {
                tmpResult = this.missionEnemySpawnModArray[i];
            }
        }       

        return tmpResult;
    }

    private int lastCheckedScoreForMissionMod = -1;

    public RaldaraMissionMod GetCurrentMissionMod()
    {
        if (RaldaraGameManager.refToGameManager.gameDataEngine.currentScore != this.lastCheckedScoreForMissionMod)
        {
            
            RaldaraMissionMod tmpResult = null;
            this.lastCheckedScoreForMissionMod = RaldaraGameManager.refToGameManager.gameDataEngine.currentScore;

            for (int i = 0; i < this.missionModAray.Length; i++)
            {
                if (this.missionModAray[i].IsModEnabled())
                {
                    tmpResult = this.missionModAray[i];
                }
            }

            // A null result keeps the previous mod, and OnThisModEnable runs only when the chosen
            // mod differs from the current one.
            if (tmpResult != null && this.currentMissionMod != tmpResult)
            {
                this.currentMissionMod = tmpResult;
                this.currentMissionMod.OnThisModEnable();
            }
        }
                

        return this.currentMissionMod;
    }


    public void EnableCurrentPostEffectsForUnPause()
    {
        if (this.currentMissionMod != null)
        {
            this.currentMissionMod.EnableOrDissableFxEffects();
        }
    }

    public bool CheckIfICanSpawnEnemyInCurrentMissionEngine()
    {
        bool tmpResult = true;

        if (!this.spawnOnlyTargetAmountOfEnemies)
        {
            return true;
        } 
        int tmpSum = this.enemiesArray.Length + RaldaraGameManager.refToGameManager.gameDataEngine.currentCollectedEnemies;
        // For example, a target of 20 with 5 enemies allows spawning at 15 collected, because 20
        // is not above 20, and refuses at 16, which gives 21.
        if (tmpSum > this.missionCollectTarget)
        {
            tmpResult = false;
        }

        return tmpResult;
    }

    public void CheckMissionCompleteOnEnemyCollect()
    {
        // no mission tasks type
        if (missionType == RaldaraMissionType.Endless)
        {
            return;
        }

        // The flag makes OnMissionComplete fire only once per run, and a target of 0 or less never
        // completes.
        if (wasMisionCompleteInfoShown == false 
            && this.missionCollectTarget > 0
            && RaldaraGameManager.refToGameManager.gameDataEngine.currentCollectedEnemies >= this.missionCollectTarget)
        {
            RaldaraGameManager.refToGameManager.OnMissionComplete();
            wasMisionCompleteInfoShown = true;
        }
    }


}
