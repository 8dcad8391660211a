/*
 * Shows one trophy box. It stores the given trophy, shows the locked or unlocked frame to match
 * its state, passes the id and state to the trophy container, and brings in both panels. A click
 * passes the stored trophy to the trophies menu's details view, so ShowTrophiesBox must have run
 * first.
 */
using UnityEngine;

public class RaldaraGuiTrophiesBox : MonoBehaviour
{
    public UIPanel trophiesBoxPanel;
    public UIPanel guiTrophiesContainerPanel;
    public RaldaraGuiTrophiesContainer guiTrophiesContainer;

    public GameObject lockedFrameGameObject;
    public GameObject unlockedFrameGameObject;

    /// <summary>
    /// Set only by ShowTrophiesBox and read on click; it stays null until the box is first shown.
    /// </summary>
    private RaldaraTrophy currentTrophyData;

    public void ShowTrophiesBox(RaldaraTrophy trophyData)
    {
        currentTrophyData = trophyData;

        

        // Exactly one of the two frames is left active, chosen by isUnlocked.
        if(currentTrophyData.isUnlocked)
        {
            lockedFrameGameObject.SetActive(false);
            unlockedFrameGameObject.SetActive(true);
        }
        else
        {
            lockedFrameGameObject.SetActive(true);
            unlockedFrameGameObject.SetActive(false);
        }

        guiTrophiesContainer.ShowTrophy(currentTrophyData.trophyID,currentTrophyData.isUnlocked);
        trophiesBoxPanel.gameObject.SetActive(true);      
        trophiesBoxPanel.BringIn();        
        guiTrophiesContainerPanel.BringIn();
    }

    public void HideTrophiesBox()
    {
        trophiesBoxPanel.gameObject.SetActive(false);      
    }
 
    public void OnTrophiesBoxClick()
    {        
        RaldaraGameManager.refToGameManager.guiTrophiesMenu.GoToDetailsView(currentTrophyData);
    }
}
