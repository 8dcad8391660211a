/*
 * Presents one hero slot in the heroes menu and handles taps on it. ShowHeroesBox turns a
 * RaldaraHero into one of four states. That state decides which frame, label and hero model are
 * visible, and what OnHeroesBoxClick does: return to the main menu, select the hero, buy it with
 * credits, or open an external page. Opening the page sets a flag that OnApplicationFocus checks
 * when the app regains focus, and then the hero is unlocked and selected. Each selection goes
 * through the heroes engine, refreshes the menu and saves the selected ID; each unlock also checks
 * trophies.
 */
using UnityEngine;

public class RaldaraGuiHeroesBox : MonoBehaviour {

	public UIPanel heroesBoxPanel;
	public int boxHeroID;
	public int heroPrice;
	public RaldaraGuiHeroesContainer guiHeroesContainer;
	public UIPanel guiHeroesContainerPanel;
	public RaldaraTextLabelAnimator boxTextLabelAnimator;
	public RaldaraTextLabelAnimator facebookCaptionLabelAnimator;        

	public GameObject lockedFrame;
	public GameObject unlockedFrame;
	public GameObject selectedFrame;
	/// <summary>
	/// Set only by ShowHeroesBox. Clicks act on the state from the last call, not on the live hero
	/// data.
	/// </summary>
	public RaldaraHeroesBoxState boxState;

	private RaldaraHero currentHeroData;

	/// <summary>
	/// Set when the external page is opened; OnApplicationFocus clears it and acts on it.
	/// </summary>
	private bool unlockFacebookFlag = false;

	public void ShowHeroesBox(RaldaraHero heroData)
	{

		currentHeroData = heroData;

		boxHeroID = heroData.heroID;
		heroPrice = heroData.heroPrice;

		// Precedence: Selected overrides every other state, and Facebook applies only to a hero
		// that is not unlocked. For example, isUnlocked false, isFacebookUnlock true and
		// isSelected true ends as Selected.
		if (heroData.isUnlocked == true)
		{
			boxState = RaldaraHeroesBoxState.Unlocked;
		}
		else
		{
			boxState = RaldaraHeroesBoxState.Locked;

			if(heroData.isFacebookUnlock == true)
			{
				boxState = RaldaraHeroesBoxState.Facebook;
			}
		}

		if (heroData.isSelected == true)
		{
			boxState = RaldaraHeroesBoxState.Selected;
		}

		if(boxState == RaldaraHeroesBoxState.Locked)
		{
			guiHeroesContainer.gameObject.SetActive(false);
			boxTextLabelAnimator.gameObject.SetActive(true);

			// A locked box shows the price; for example, heroPrice 500 reads "#500".
			boxTextLabelAnimator.AnimateTextLabel("#"+heroPrice,4);

			lockedFrame.SetActive (true);
			unlockedFrame.SetActive (false);
			selectedFrame.SetActive (false);

			facebookCaptionLabelAnimator.gameObject.SetActive (false);
		}

		if(boxState == RaldaraHeroesBoxState.Facebook)
		{
			guiHeroesContainer.gameObject.SetActive(false);
			boxTextLabelAnimator.gameObject.SetActive(false);

			lockedFrame.SetActive (true);
			unlockedFrame.SetActive (false);
			selectedFrame.SetActive (false);

			facebookCaptionLabelAnimator.gameObject.SetActive (true);
			facebookCaptionLabelAnimator.AnimateTextLabel("LIKE ON FACEBOOK TO UNLOCK",4);
		}

		if(boxState == RaldaraHeroesBoxState.Unlocked)
		{
			guiHeroesContainer.gameObject.SetActive(true);
			boxTextLabelAnimator.gameObject.SetActive(false);

			lockedFrame.SetActive (false);
			unlockedFrame.SetActive (true);
			selectedFrame.SetActive (false);

			facebookCaptionLabelAnimator.gameObject.SetActive (false);

			guiHeroesContainer.ShowHero(boxHeroID,false);
		}
	
		if(boxState == RaldaraHeroesBoxState.Selected)
		{
			guiHeroesContainer.gameObject.SetActive(true);
			boxTextLabelAnimator.gameObject.SetActive(false);

			lockedFrame.SetActive (false);
			unlockedFrame.SetActive (false);
			selectedFrame.SetActive (true);

			facebookCaptionLabelAnimator.gameObject.SetActive (false);

			guiHeroesContainer.ShowHero(boxHeroID, true);
		}

		// The panel object is activated before BringIn because HideHeroBox deactivates it.
		heroesBoxPanel.gameObject.SetActive (true);
		heroesBoxPanel.BringIn();

	}

	public void HideHeroBox()
	{
		heroesBoxPanel.gameObject.SetActive (false);
	}

	public void OnHeroesBoxClick()
	{

		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton", 0);	

		guiHeroesContainerPanel.BringIn ();

		// Selected returns to the main menu and exits early. The other branches are separate
		// checks, but only one can match because boxState holds a single value.
		if(boxState == RaldaraHeroesBoxState.Selected)
		{
			RaldaraGameManager.refToGameManager.BackToMainMenuFromHeroesMenu ();
			return;
		}

		if(boxState == RaldaraHeroesBoxState.Unlocked)
		{

			Debug.Log("select this hero");

			//set true in data 
			RaldaraGameManager.refToGameManager.heroesEngine.SelectNewHero(boxHeroID);
			// refresh heroboxes 
			RaldaraGameManager.refToGameManager.guiHeroesMenu.OnSelectedHeroChange();
			RaldaraGameManager.refToGameManager.gameDataEngine.SaveSelectedHeroID(boxHeroID);
		}

		if(boxState == RaldaraHeroesBoxState.Facebook)
		{
			Application.OpenURL ("https://www.facebook.com/ExampleGamePage/");
			unlockFacebookFlag = true;

		}

		if(boxState == RaldaraHeroesBoxState.Locked)
		{

			// A result of zero or less means the unlock went through, and a positive result is
			// passed to ShowNoMoneyPanel. On success the hero is marked unlocked and selected, the
			// selected ID and hero data are saved, the header credits refresh, and trophies and
			// analytics are updated.
			int tmpUnlocked = RaldaraGameManager.refToGameManager.gameDataEngine.TryToUnlockHero(currentHeroData);
			if(tmpUnlocked <= 0)
			{
				currentHeroData.isUnlocked = true;

				//set true in data 
				RaldaraGameManager.refToGameManager.heroesEngine.SelectNewHero(boxHeroID);
				// refresh heroboxes 
				RaldaraGameManager.refToGameManager.guiHeroesMenu.OnSelectedHeroChange();
				RaldaraGameManager.refToGameManager.gameDataEngine.SaveSelectedHeroID(boxHeroID);

				RaldaraGameManager.refToGameManager.gameDataEngine.SaveHeroesData();

				RaldaraGameManager.refToGameManager.guiTitleScreenMenu.guiUpInfoTexts.AnimateLeftAndRightTextAnimators();

				CheckTrophiesForHeroUnlock();

				RaldaraGameManager.refToGameManager.analyticsEngine.EventUnlockHero("H "+currentHeroData.heroID ,currentHeroData.heroPrice);
			}
			else
			{
				RaldaraGameManager.refToGameManager.guiHeroesMenu.ShowNoMoneyPanel(tmpUnlocked);
			}

		}   

               
	}

	/// <summary>
	/// Follows the same unlock path as a purchase, but with no price check and no header refresh.
	/// CancelInvoke with no name drops every pending Invoke on this component.
	/// </summary>
	private void UnlockHeroOnFacebookLike()
	{

		CancelInvoke();

		currentHeroData.isUnlocked = true;
		
		//set true in data 
		RaldaraGameManager.refToGameManager.heroesEngine.SelectNewHero(boxHeroID);
		// refresh heroboxes 
		RaldaraGameManager.refToGameManager.guiHeroesMenu.OnSelectedHeroChange();
		RaldaraGameManager.refToGameManager.gameDataEngine.SaveSelectedHeroID(boxHeroID);
		
		RaldaraGameManager.refToGameManager.gameDataEngine.SaveHeroesData();
		
		CheckTrophiesForHeroUnlock();

		RaldaraGameManager.refToGameManager.analyticsEngine.EventFacebookHeroUnlock("H "+currentHeroData.heroID ,currentHeroData.heroPrice);
	}

	/// <summary>
	/// Unity calls this when the app gains or loses focus. The flag is cleared before the unlock,
	/// so a later focus change does not unlock again.
	/// </summary>
	void OnApplicationFocus(bool hasFocus) 
	{
		if(hasFocus == true && unlockFacebookFlag == true)
		{
			unlockFacebookFlag = false;
			UnlockHeroOnFacebookLike();
		}
	}

	/// <summary>
	/// Passes the unlocked-hero count as the heroes engine reports it at this point, after the hero
	/// data was marked unlocked.
	/// </summary>
	private void CheckTrophiesForHeroUnlock()
	{
		RaldaraGameManager.refToGameManager.trophiesEngine.CheckUnlockedHeroesTrophiesProgress( RaldaraGameManager.refToGameManager.heroesEngine.GetNumOFUnlockedHeroes() );
	}
}
