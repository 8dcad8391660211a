/*
 * Forwards a pause button click to the game manager's PauseGameplay.
 */
using UnityEngine;

public class RaldaraGuiPauseButtonScript : MonoBehaviour {
	public void OnPauseButtonClick()
	{
		RaldaraGameManager.refToGameManager.PauseGameplay();
			
	}
}
