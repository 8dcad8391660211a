using UnityEngine;

public class RaldaraTrophiesEngine : MonoBehaviour
{

	#region Public Vars
	public RaldaraTrophy[] trophiesArray;
	#endregion


	#region Methods
	public int GetNumOFUnlockedTrophies ()
	{
		int numOfUnlockedTrophies = 0;

		for (int i = 0; i < trophiesArray.Length; i++) {
			if (trophiesArray [i].isUnlocked) {
				numOfUnlockedTrophies++;
			}
		}

		return numOfUnlockedTrophies;
	}


	public void CheckEndlessScoreTrophiesProgress (int bestScore)
	{
		CheckTrophiesProgress (RaldaraTrophyType.EndlessScore, bestScore);
	}


	public void CheckUnlockedHeroesTrophiesProgress (int numOfUnlockedHeroes)
	{
		CheckTrophiesProgress (RaldaraTrophyType.UnlockedHeroesNum, numOfUnlockedHeroes);
	}


	public void CheckCompletedMissionsTrophiesProgress (int numOfCompletedMissions)
	{
		CheckTrophiesProgress (RaldaraTrophyType.MissionsCompletedNum, numOfCompletedMissions);
	}


	/// <summary>
	/// Unlocks every locked trophy of this type whose value is reached, reports its achievement,
	/// and saves once if any was unlocked.
	/// </summary>
	private void CheckTrophiesProgress (RaldaraTrophyType type, int value)
	{
		bool anyUnlocked = false;

		for (int i = 0; i < trophiesArray.Length; i++) {
			RaldaraTrophy tmpTrophy = trophiesArray [i];
			if (!tmpTrophy.isUnlocked && tmpTrophy.trophyType == type && value >= tmpTrophy.trophyValue) {
				tmpTrophy.isUnlocked = true;
				// no 'A' in the date: the saved dates are joined with it
				tmpTrophy.unlockedDate = System.DateTime.Now.ToString ("dd.MM.yyyy");
				RaldaraGameManager.refToGameManager.socialEngine.ReportAchievement (tmpTrophy.achievementID);
				anyUnlocked = true;
			}
		}

		if (anyUnlocked) {
			RaldaraGameManager.refToGameManager.gameDataEngine.SaveAchievements ();
		}
	}
	#endregion
}
