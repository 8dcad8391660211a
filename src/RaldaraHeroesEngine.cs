/*
 * Keeps track of which hero is selected and counts the unlocked heroes. Changing the selection
 * updates the isSelected flags on both heroes and then notifies the game manager.
 */
using UnityEngine;

public class RaldaraHeroesEngine : MonoBehaviour
{

	#region Public Vars
	public RaldaraHero selectedHero;
	public RaldaraHero[] heroesArray;
	#endregion


	#region Methods
	/// <summary>
	/// HeroID is used as an index into heroesArray. selectedHero must already reference a hero,
	/// because its flag is cleared first.
	/// </summary>
	public void SelectNewHero (int HeroID)
	{
		selectedHero.isSelected = false;
		selectedHero = heroesArray [HeroID];
		selectedHero.isSelected = true;

		RaldaraGameManager.refToGameManager.OnSelectedHeroChange ();
	}


	/// <summary>
	/// Counts heroes whose isUnlocked flag is set, and returns 0 for an empty array.
	/// </summary>
	public int GetNumOFUnlockedHeroes ()
	{
		int numOfUnlockedHeroes = 0;

		for (int i = 0; i < heroesArray.Length; i++) {
			if (heroesArray [i].isUnlocked) {
				numOfUnlockedHeroes++;
			}
		}

		return numOfUnlockedHeroes;
	}
	#endregion
}
