/*
 * Drives the trophies menu: a paged grid of trophy boxes, an unlocked counter, and a details view
 * for a single trophy. ShowMenu resets the menu to its first page and animates the localized
 * captions. The arrow handlers move through the pages with wrap-around. GoToDetailsView and
 * ReturnToNormalView swap between the two panels. currentPage is the only state shared between
 * these paths, and it decides which slice of the game manager's trophy array fills the boxes.
 */
using UnityEngine;


public class RaldaraGuiTrophiesMenu : MonoBehaviour
{

	#region Public Vars
	/// <summary>
	/// The normal and details panels sit inside menuPanel, and only one of the two is meant to be
	/// active at a time.
	/// </summary>
	public UIPanel trophiesNormalViewPanel;
	public UIPanel trophiesDetailsViewPanel;
	public UIPanel menuPanel;

	public RaldaraTextLabelAnimator trophiesMenuCaptionTextAnimator;
	public RaldaraTextLabelAnimator trophiesCounterTextAnimator;

	[Header ("Page Counter Info")]
	public RaldaraTextLabelAnimator pageInfoTextLabelAnimator;
	/// <summary>
	/// One page holds as many trophies as there are boxes in this array.
	/// </summary>
	public RaldaraGuiTrophiesBox[] guiTrophiesBoxesArray;

	public RaldaraTextLabelAnimator normalViewBackButton;
	public RaldaraTextLabelAnimator onlineLeaderboardsButtonCaption;
	public RaldaraTextLabelAnimator onlineTrophiesButtonCaption;

	[Header ("Details view")]
	public Color detailsViewLockedTextColor;
	public Color detailsViewUnlockedTextColor;
	public RaldaraTextLabelAnimator detailsViewTrophyName;
	public RaldaraTextLabelAnimator detailsViewTrophyDescription;
	public RaldaraTextLabelAnimator detailsViewTrophyUnlocked;
	public RaldaraTextLabelAnimator detailsViewBackButton;
	public RaldaraGuiTrophiesContainer detailsViewTrophiesContainer;

	[HideInInspector]
	public bool backToGameOver;
	#endregion


	#region Private Vars
	/// <summary>
	/// One-based page number; ShowGuiTrophiesBoxes turns it into an offset into the trophy array.
	/// </summary>
	[HideInInspector]
	public int currentPage = 1;
	#endregion


	#region Methods
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}


	public void ShowMenu ()
	{
		trophiesNormalViewPanel.gameObject.SetActive (true); 			//-- just in case something got wrong
		trophiesDetailsViewPanel.gameObject.SetActive (false); 			//-- just in case something got wrong
		gameObject.SetActive (true);

		menuPanel.transform.localScale = new Vector3 (0.0f, 0.0f, 1.0f);
		menuPanel.BringIn ();

		ShowMenuCaptionAnimation ();
		ShowCurrentUnlockedTrophiesCounter ();
		// Reset before the page label and boxes are drawn, so reopening the menu always starts at
		// page 1.
		currentPage = 1;
		ShowCurrentPageInfo ();
		ShowGuiTrophiesBoxes ();

		normalViewBackButton.AnimateTextLabel (RaldaraLanguageEngine.lgTrophiesMenuBack [RaldaraLanguageEngine.currentLanguage], 4);
		onlineLeaderboardsButtonCaption.AnimateTextLabel (RaldaraLanguageEngine.lgTrophiesOnlineLeaderboards [RaldaraLanguageEngine.currentLanguage], 4);
		onlineTrophiesButtonCaption.AnimateTextLabel (RaldaraLanguageEngine.lgTrophiesOnlineTrophies [RaldaraLanguageEngine.currentLanguage], 4);

		// Invoke finds the method by its name string after 0.3 seconds, so renaming SayTrophies
		// would silently stop the voice line.
		Invoke ("SayTrophies", 0.3f);
	}


	private void  SayTrophies ()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyVoiceTrophies");
	}


	public void HideMenu ()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton");
		menuPanel.Dismiss ();
	}


	private void ShowMenuCaptionAnimation ()
	{
		trophiesMenuCaptionTextAnimator.AnimateTextLabel (RaldaraLanguageEngine.lgTrophiesMenuCaption [RaldaraLanguageEngine.currentLanguage], 4);
	}


	private void ShowCurrentUnlockedTrophiesCounter ()
	{
		int numOfTrophies = RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray.Length;
		int numOfUnlockedTrophies = RaldaraGameManager.refToGameManager.trophiesEngine.GetNumOFUnlockedTrophies ();
		// With 3 of 10 trophies unlocked, the label reads "- - - - [ 3 / 10 ] - - - -".
		trophiesCounterTextAnimator.AnimateTextLabel ("- - - - [ " + numOfUnlockedTrophies.ToString () + " / " + numOfTrophies.ToString () + " ] - - - -", 4);
	}


	private void ShowGuiTrophiesBoxes ()
	{
		// With 6 boxes, page 1 covers trophy indices 0 to 5 and page 2 covers 6 to 11.
		int currentPageOffset = (currentPage - 1) * guiTrophiesBoxesArray.Length;
		for (int i = 0; i < guiTrophiesBoxesArray.Length; i++) {
			ShowGuiTrophiesBox (guiTrophiesBoxesArray [i], i + currentPageOffset);
		}
	}


	private void ShowGuiTrophiesBox (RaldaraGuiTrophiesBox trophiesBox, int trophyIndex)
	{
		// Boxes past the last trophy are hidden; with 10 trophies and 6 boxes, page 2 fills 4
		// boxes and hides 2.
		if (trophyIndex < RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray.Length) {
			trophiesBox.ShowTrophiesBox (RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray [trophyIndex]);
		} else {
			trophiesBox.HideTrophiesBox ();
		}
	}


	private int GetMaxPageNum ()
	{
		// The float division keeps a partial last page, so 10 trophies over 6 boxes gives
		// ceil(1.67) = 2 pages.
		return Mathf.CeilToInt ((float)RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray.Length / guiTrophiesBoxesArray.Length);
	}


	private void ShowCurrentPageInfo ()
	{
		pageInfoTextLabelAnimator.AnimateTextLabel (currentPage.ToString () + " / " + GetMaxPageNum ().ToString (), 4);
	}


	public void OnPagesRightArrowClick ()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton");

		currentPage++;
		// Moving past the last page wraps back to page 1.
		if (currentPage > GetMaxPageNum ()) {
			currentPage = 1;
		}
			
		ShowGuiTrophiesBoxes ();
		ShowCurrentPageInfo ();
	}


	public void OnPagesLeftArrowClick ()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton");

		currentPage--;
		// Moving before page 1 wraps to the last page.
		if (currentPage < 1) {
			currentPage = GetMaxPageNum ();
		}
			
		ShowGuiTrophiesBoxes ();
		ShowCurrentPageInfo ();
	}


	public void GoToDetailsView (RaldaraTrophy trophyToShow)
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton");

		trophiesNormalViewPanel.Dismiss ();
		// The details panel is scaled to zero and then activated before BringIn is called on it.
		trophiesDetailsViewPanel.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
		trophiesDetailsViewPanel.gameObject.SetActive (true);
		trophiesDetailsViewPanel.BringIn ();
		// All three detail labels take the same color, chosen by the trophy's unlock state.
		if (trophyToShow.isUnlocked) {
			detailsViewTrophyUnlocked.ChangeTextColor (detailsViewUnlockedTextColor);
			detailsViewTrophyName.ChangeTextColor (detailsViewUnlockedTextColor);
			detailsViewTrophyDescription.ChangeTextColor (detailsViewUnlockedTextColor);
			// An unlocked trophy shows its stored unlock date, with the localized "unlocked"
			// caption on the next line.
			detailsViewTrophyUnlocked.AnimateTextLabel (trophyToShow.unlockedDate + "\n" + RaldaraLanguageEngine.lgTrophiesUnlocked [RaldaraLanguageEngine.currentLanguage], 8);
		} else {
			detailsViewTrophyUnlocked.ChangeTextColor (detailsViewLockedTextColor);
			detailsViewTrophyName.ChangeTextColor (detailsViewLockedTextColor);
			detailsViewTrophyDescription.ChangeTextColor (detailsViewLockedTextColor);
			detailsViewTrophyUnlocked.AnimateTextLabel (RaldaraLanguageEngine.lgTrophiesLocked [RaldaraLanguageEngine.currentLanguage], 8);
		}
		detailsViewTrophyName.AnimateTextLabel (RaldaraLanguageEngine.GetTrophyTitleById (trophyToShow.trophyID), 4);
		detailsViewTrophyDescription.AnimateTextLabel (RaldaraLanguageEngine.GetTrophyDescriptionById (trophyToShow.trophyID), 6);

		// The trophy's ID is used as the index into the container's element array, so the model
		// order there must match trophy IDs.
		detailsViewTrophiesContainer.ShowTrophy (trophyToShow.trophyID, trophyToShow.isUnlocked);

		detailsViewBackButton.AnimateTextLabel (RaldaraLanguageEngine.lgTrophiesMenuBack [RaldaraLanguageEngine.currentLanguage], 4);
	}


	public void ReturnToNormalView ()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton");

		// Only the panels are swapped, so the grid keeps the page the player left from.
		trophiesDetailsViewPanel.Dismiss ();
		trophiesNormalViewPanel.BringIn ();
	}


	public void OnOnlineLeaderboardsButtonClick ()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton");
		RaldaraGameManager.refToGameManager.socialEngine.ShowLeaderboard ();
	}

	public void OnOnlineTrophiesButtonClick ()
	{
		RaldaraGameManager.refToGameManager.audioEngine.PlaySoundFx ("keyButton");
		RaldaraGameManager.refToGameManager.socialEngine.ShowAchievements ();
	}
	#endregion
}
