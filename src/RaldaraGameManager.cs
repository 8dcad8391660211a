/*
 * Drives a one-button color-switching game: it holds the run state in currentGameState, turns
 * taps, mouse clicks and the ChangeColor button into player material changes and points, and grows
 * speed, player size, light and background color with the score. Runs start through
 * StartEndlessModeClick, StartDemoModeClick or RunMission, which pick a mission engine and reset
 * values through InitValuesForMission before setting Gameplay or DemoMode. GameOver and
 * OnMissionComplete act only in Gameplay, then hold a wait state while timed Invoke chains animate
 * the camera and bring up the continue or result panels. It also routes navigation between the
 * title screen, the result panel and the side menus, shows interstitial and rewarded ads, and
 * spends or grants credits through the data engine.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// One instance is expected: Awake stores itself in the static refToGameManager, and a second
/// instance would overwrite it. Most inspector references below are dereferenced without null
/// checks, so each one that is used must be assigned in the scene.
/// </summary>
public class RaldaraGameManager : MonoBehaviour {

	//***********************************************************
	//****** GAME DATA STATES

	public static RaldaraGameManager refToGameManager;
	/// <summary>
	/// Gates input, Update work and every transition method. Awake sets it to Menu again, so a
	/// different serialized value cannot start the game in another state.
	/// </summary>
	public RaldaraGameState currentGameState = RaldaraGameState.Menu;

	public bool demoGodMode = true;

	//****** colors

	int currentBackColorID;
	/// <summary>
	/// Score interval for background color steps. CheckBackColorChange advances whenever the score
	/// is a multiple of this, so with 10 the color moves at 10, 20 and 30 points, and also at score
	/// 0 when a mission starts.
	/// </summary>
	int backColorChangeStep = 10;

	//***********************************************************
	//****** SPEED DATA
	[Header ("Speed data:")]
	public float speedMod = 1.0f;
	/// <summary>
	/// Player scale factor, applied as X and Y scale and as four times the point light intensity by
	/// ChangeScaleAndLight. It starts at 1 and grows by speedModInc1 per point, so it is 1.1 after
	/// ten points with the default 0.01.
	/// </summary>
	private float scaleMod = 1.0f;
	/// <summary>
	/// Base per-point increase for both speedMod and scaleMod. GetSpeedModWithLevel lowers the
	/// speed part by level, but scaleMod always gets the full value.
	/// </summary>
	public float speedModInc1 = 0.01f;	
	/// <summary>
	/// Amount taken off the speed increment for each level above 1, capped so the increment never
	/// drops below 2% of speedModInc1.
	/// </summary>
	private float levelsModIncLower = 0.0001f;

	/// <summary>
	/// Mission being played. This class assigns it only in ChangeCurrentMissionEngineTo, and many
	/// methods dereference it without a check, so it must be set before a run starts or a result
	/// panel opens.
	/// </summary>
	[HideInInspector] public RaldaraMissionEngine currentMissionEngine;
	 
	//***** audio
	public RaldaraAudioEngine audioEngine;

    //***********************************************************
    //****** PLAYERS

    public RaldaraPlayerContainer playerContainer;

	//***********************************************************
	//****** MISSIONS
	public RaldaraMissionEngine endlessMissionEngine;

	//***********************************************************
	//****** GAME POINTS AND SCORES & LASER MATERIALS

	[Header ("RaldaraGameDataEngine")]
	public RaldaraGameDataEngine gameDataEngine;

	//***********************************************************
	//****** HEROES ENGINE

	[Header ("RaldaraHeroesEngine")]
	public RaldaraHeroesEngine heroesEngine;

	//***********************************************************
	//****** TROPHIES ENGINE

	[Header ("RaldaraTrophiesEngine")]
	public RaldaraTrophiesEngine trophiesEngine;

	//***********************************************************
	//****** PIRCHASE ENGINE

	[Header ("purchaserEngine")]
	public RaldaraPurchaser purchaserEngine;

	//***********************************************************
	//****** SOCIAL ENGINE

	[Header ("socialEngine")]
	public RaldaraSocialEngine socialEngine;

	//***********************************************************
	//****** ANALYTICS ENGINE

	[Header ("analyticsEngine")]
	public RaldaraAnalyticsEngine analyticsEngine;


	//***********************************************************
	//****** ENEMIES
	
	[Header ("enemyModelsEngine")]
	public RaldaraEnemyModelsEngine enemyModelsEngine;

	public Material enemyDeathMaterial;

	private RaldaraEnemyScript enemyInCollisionScript;

	//***********************************************************
	//****** LOGO AND SCORE TEXT
	
	public int continuesUsedNum = 0;
    
    /// <summary>
    /// Shows the score for endless missions and collected/target for collect missions; see
    /// UpdateScoreText.
    /// </summary>
    public SpriteText scoreSpriteText;

    public SpriteText gameLogoUpSpriteText, gameLogoDownSpriteText;

    public Color material1Color, material2Color;
    /// <summary>
    /// Toggles between 0 and 1 on each ChangeLogoColors call and decides which logo text gets
    /// material1Color and which gets material2Color.
    /// </summary>
    int logoState = 1;

	//***********************************************************
	//****** GUI PANELS

	[Header ("GUI Panels")]
	public UIPanel cameraPanel;
	public UIPanel gameOverPanel;
	public UIPanel mainMenuPanel;	
	public UIPanel gameplayHudPanel;

	//***********************************************************
	//****** GAME OVER GUI

	[Header("Game Over GUI")]
	public GameObject gameOverPanelGameObject;

	//***********************************************************
	//****** GUI MENUS

	[Header("GUI MENUS")]
	public RaldaraGuiTitleScreenMenu guiTitleScreenMenu;
	public RaldaraGuiContinueMenu guiContinueMenu;
	public RaldaraGuiOptionsMenu guiOptionsMenu;
	public RaldaraGuiGameOverMenu guiGameOverMenu;
	public RaldaraGuiDownInfoText guiDownInfoText;
	public RaldaraGuiHeroesMenu guiHeroesMenu;
	public RaldaraGuiTrophiesMenu guiTrophiesMenu;
	public RaldaraGuiMissionsMenu guiMissionsMenu;
	public RaldaraGuiGameplayUpInfoTexts guiGameplayUpInfoTexts;
    public RaldaraGuiUpRemoveAdsButton guiUpRemoveAdsButton;
    public RaldaraGuiBuyCreditsMenu guiBuyCreditsMenu;
	public RaldaraGuiPauseMenu guiPauseMenu;

	//***********************************************************
	//****** INGAME PAUSE

	[Header("INGAME PAUSE")]
	public GameObject ingamePauseButton;

	//***********************************************************
	//****** BACKGROUND

	[Header("Background Settings")]
	public Material backgroundMaterial;
	/// <summary>
	/// Default palette, used at startup, for endless play and on return to the main menu. Index 0
	/// is also the color faded to on every game over or mission complete, so it needs at least one
	/// entry.
	/// </summary>
	public Color[] backgroundColorsArrayForEndless;
	/// <summary>
	/// Palette that the score-driven color steps cycle through. ChangeCurrentMissionEngineTo sets
	/// it to the mission's own colors when it has any, else to the endless palette.
	/// </summary>
	public Color[] currentBackgroundColorsArray;
	public Light pointLight;

	//***********************************************************
	//****** DEMO TERRIAGGES

	[Header("Demo Mode Settings")]
	public GameObject demoModetriggerGameObject1;
	public GameObject demoModetriggerGameObject2;

	private bool demoScore;

    //***********************************************************
    //****** CAMERA POST EFECTS

    [Header ("-- camera post effects --")]
	public CameraFilterPack_Distortion_Dream2 cameraEffectDream2;
	public RaldaraColorChangeEffectEngine colorChangeEffectEngine;
	public RaldaraPatternChangeEffectEngine patternChangeEffectEngine;
	public CameraFilterPack_TV_Chromatical cameraEffectChromatical; 
	public CameraFilterPack_AAA_SuperHexagon cameraEffectSuperHexagon; 
	public CameraFilterPack_FX_Glitch1 cameraEffectGlitch1; 
	public CameraFilterPack_TV_ARCADE_Fast cameraEffectArcadeFast; 
	public CameraFilterPack_TV_LED cameraEffectLED; 
	public CameraFilterPack_Vision_Tunnel cameraEffectVisionTunnel;   
	public CameraFilterPack_TV_CompressionFX cameraEffectCompression; 
	public CameraFilterPack_Distortion_BigFace cameraEffectBigFace;  
	public CameraFilterPack_Distortion_FishEye cameraEffectFishEye;
	public CameraFilterPack_Atmosphere_Rain cameraEffectRain01;
	public CameraFilterPack_Rain_RainFX cameraEffectRain02;
    [Header ("-- new rain effect --")]
    public GameObject cameraNewRainEffect01GameObject;
    [Header ("-- new blizzard effect --")]
    public GameObject cameraNewBlizzardEffectGameObject;

    //***********************************************************
    //****** MONETIZE 
    
    [Header ("Continue Settings")]
    public bool isContinueEnabled = true;
	/// <summary>
	/// Continues allowed per run before a death goes straight to the game over panel. With 1, the
	/// first death offers a continue and the second does not.
	/// </summary>
	public int maxContinuesNum = 1;
	/// <summary>
	/// Countdown start value handed to the continue menu through InitContinueMenu.
	/// </summary>
	public int continueCounterStartValue = 10;

    [Header ("Ads Settings")]
    public bool adsEnabledInGame = true;

    /// <summary>
    /// Read by RaldaraShowInterstitialAd. TurnOffAllAds clears it together with adsEnabledInGame.
    /// </summary>
    public bool showInterstitialAds = true;
    public bool showRewardAds = true;

    /// <summary>
    /// Minimum seconds between interstitials. timeToShowInterstitial starts at this value in Awake,
    /// so with 120 no interstitial shows before Time.time reaches 120.
    /// </summary>
    public float interstitialTime = 120f;
	float timeToShowInterstitial;

	/// <summary>
	/// Fraction of speedMod kept after a continue, floored at the mission's start speed; see
	/// ContinueGameplay.
	/// </summary>
	public float continueSpeedModPercent = 0.7f;

    //------------------------------------------

    // money
    public int moneyForContinue = 100;

    // ------------- interstitial 
    public int interstitialGameoverNum = 3;
    /// <summary>
    /// Game overs counted since the last interstitial. It starts at interstitialGameoverNum, so the
    /// first game over that passes the time check can already show one.
    /// </summary>
    int currentInterstitialGameOverNum;

    //***********************************************************

    //******************** AWAKE ************************

    void Awake(){

		Set60FPS();

		timeToShowInterstitial = interstitialTime;

		currentGameState = RaldaraGameState.Menu;


		currentInterstitialGameOverNum = interstitialGameoverNum;

		// Set in Awake, not Start, so components that read refToGameManager in their own Start
		// find it assigned; Unity runs the Awake of scene objects before any Start.
		RaldaraGameManager.refToGameManager = this;
		// The material color is set at once here, while all later color changes fade.
		backgroundMaterial.color = backgroundColorsArrayForEndless[0];
		currentBackgroundColorsArray = backgroundColorsArrayForEndless;

		patternChangeEffectEngine.ChangeBckgroundMaterialToDefault ();

	}


	//******************** START ************************
	
	void Start () {

		// Game data must be loaded before WhereAdsRemoved is asked below.
		gameDataEngine.LoadGameOptions ();
		gameDataEngine.LoadGameData ();

		// adsEnabledInGame can only go from true to false here: a stored removal turns ads off,
		// but an inspector value of false is kept even when nothing was removed.
		if (adsEnabledInGame) {
			adsEnabledInGame = !gameDataEngine.WhereAdsRemoved ();
		}


		if (!adsEnabledInGame) {
			// Also clears showInterstitialAds and showRewardAds, so a stored removal stops
			// interstitials even when their inspector flags were on.
			TurnOffAllAds();
		}

		// If no mission engine is set yet, the UpdateScoreText call inside returns early and only
		// the counters are reset.
		RestartScore ();

		InitMainMenuTexts ();

		colorChangeEffectEngine.ResetEffect ();

    }
	

	//******************** RESTART SCORE ************************
	
	void RestartScore(){

		// Both counters are reset together because UpdateScoreText shows one or the other
		// depending on mission type.
		gameDataEngine.currentScore = 0;
		gameDataEngine.currentCollectedEnemies = 0;
		UpdateScoreText ();

	}

	//******************** MAIN MENU INIT ************************

	void InitMainMenuTexts(){

		// currentBest is reloaded from storage each time the menu texts are set up, so a best
		// saved at game over shows here.
		gameDataEngine.currentBest = gameDataEngine.LoadBest ();

		guiTitleScreenMenu.StartMainMenuAnimation ();
		guiTitleScreenMenu.StartEndlesInfoUpdate (gameDataEngine.currentBest);

	}

    //******************** INPUT ************************

    // time when we detect last touch
    float touchLastActionTime = 0f;

    // how long hold touch to start auto mode
    float touchStartActionMargin = 0.4f;

    // time interval to change laser in auto mode
    float touchActionMarginTime = 0.05f;

    /// <summary>
    /// Hold-to-repeat state shared by the touch, mouse and ChangeColor paths. touchLastActionTime
    /// is 0 while no hold is being timed, and isInTouchedMode turns true once a hold has passed
    /// touchStartActionMargin and fast repeats are running.
    /// </summary>
    bool isInTouchedMode = false;

    /// <summary>
    /// Each press changes the player material and adds one point, and holding repeats it. Trace
    /// with the defaults: a press at t=1.00 adds a point and clears the timer; the next held frame
    /// restamps it; the first frame more than 0.4 s later adds a point and enters auto mode; after
    /// that a point comes about every 0.05 s plus one frame, because each repeat clears the timer
    /// and the next held frame restamps it. A release clears both fields.
    /// </summary>
    void GameplayInput () {

		// On devices with multi-touch, outside the editor, only touches are read; in the editor or
		// without multi-touch, the left mouse button is used. The ChangeColor button below is read
		// in both cases.
		if (Input.multiTouchEnabled && !Application.isEditor) {
            
            // All touches share the one timer and mode flag, so a second finger's Began restarts
            // the hold timing of the first.
            for (int i = 0; i < Input.touchCount; i++) {

				if (Input.GetTouch (i).phase == TouchPhase.Began){

					playerContainer.currentPlayerScript.ChangePlayerMaterial();
					AddPoint(1);

					// for auto change laser color
					touchLastActionTime = 0;

					isInTouchedMode =  false;

				}

				if (Input.GetTouch (i).phase == TouchPhase.Stationary) {
                    
					// A cleared timer is restamped on the first held frame, so timing starts from
					// here and not from the press.
					if (touchLastActionTime == 0) {
                        touchLastActionTime = Time.time;
                    }

                    if (touchLastActionTime>0){

						// Repeat branch: in auto mode, each interval longer than
						// touchActionMarginTime adds a point. The second check needs
						// !isInTouchedMode, so at most one of the two branches fires in a frame.
						if (Time.time - touchLastActionTime > touchActionMarginTime && isInTouchedMode){
							playerContainer.currentPlayerScript.ChangePlayerMaterial();
							AddPoint(1);
							touchLastActionTime = 0;
						}

						// Start branch: the first hold longer than touchStartActionMargin adds a
						// point and switches to the faster repeat.
						if (Time.time - touchLastActionTime > touchStartActionMargin && !isInTouchedMode){
							playerContainer.currentPlayerScript.ChangePlayerMaterial();
							AddPoint(1);
							touchLastActionTime = 0;
							isInTouchedMode = true;
						}

                    }

                }

				// Moved is handled like Stationary, so dragging a finger keeps the repeat going.
				if (Input.GetTouch (i).phase == TouchPhase.Moved) {
                    
					if (touchLastActionTime == 0) {
                        touchLastActionTime = Time.time;
                    }

                    if (touchLastActionTime>0){

						if (Time.time - touchLastActionTime > touchActionMarginTime && isInTouchedMode){
							playerContainer.currentPlayerScript.ChangePlayerMaterial();
							AddPoint(1);
							touchLastActionTime = 0;
						}

						if (Time.time - touchLastActionTime > touchStartActionMargin && !isInTouchedMode){
							playerContainer.currentPlayerScript.ChangePlayerMaterial();
							AddPoint(1);
							touchLastActionTime = 0;
							isInTouchedMode = true;
						}

                    }

                }

				// Canceled counts as a release, so an interrupted touch cannot leave auto mode on.
				if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
                    // reset auto change laser cakc
					isInTouchedMode = false;
					touchLastActionTime = 0;
                }

            }

        }else{
        
			// The mouse path mirrors the touch phases. GetMouseButton is also true on the press
			// frame, so that frame restamps the timer cleared here and the hold is timed from the
			// press itself.
			if (Input.GetMouseButtonDown (0)) {
				playerContainer.currentPlayerScript.ChangePlayerMaterial();
				AddPoint(1);

				// for auto change laser color
				touchLastActionTime = 0;
				isInTouchedMode = false;
			}

			if (Input.GetMouseButton (0)) {

                if (touchLastActionTime == 0) {
                    touchLastActionTime = Time.time;
                }

                if (touchLastActionTime>0){

					if (Time.time - touchLastActionTime > touchActionMarginTime && isInTouchedMode){
						playerContainer.currentPlayerScript.ChangePlayerMaterial();
						AddPoint(1);
						touchLastActionTime = 0;
					}

					if (Time.time - touchLastActionTime > touchStartActionMargin && !isInTouchedMode){
						playerContainer.currentPlayerScript.ChangePlayerMaterial();
						AddPoint(1);
						touchLastActionTime = 0;
						isInTouchedMode = true;
					}

                }

            }

			if (Input.GetMouseButtonUp (0)) {
                // reset auto change laser cakc
				isInTouchedMode = false;
				touchLastActionTime = 0;
            }

        }
	
   
		// The ChangeColor button runs in addition to the touch or mouse path in the same frame and
		// shares their timer, so holding it together with the mouse interleaves their timing.
		if (Input.GetButtonDown ("ChangeColor")) {
			playerContainer.currentPlayerScript.ChangePlayerMaterial();
			AddPoint(1);

			// for auto change laser color
			touchLastActionTime = 0;
			isInTouchedMode = false;

		}

		if (Input.GetButton ("ChangeColor")) {
	
		    if (touchLastActionTime == 0) {
                touchLastActionTime = Time.time;
            }

            if (touchLastActionTime>0){

				if (Time.time - touchLastActionTime > touchActionMarginTime && isInTouchedMode){
					playerContainer.currentPlayerScript.ChangePlayerMaterial();
					AddPoint(1);
					touchLastActionTime = 0;
				}

				if (Time.time - touchLastActionTime > touchStartActionMargin && !isInTouchedMode){
					playerContainer.currentPlayerScript.ChangePlayerMaterial();
					AddPoint(1);
					touchLastActionTime = 0;
					isInTouchedMode = true;
				}

            }

        }

		if (Input.GetButtonUp ("ChangeColor")) {
            // reset auto change laser cakc
			isInTouchedMode = false;
			touchLastActionTime = 0;
        }
        

    }


	//******************** UPDATE ************************

	void Update () {


        // Input and the per-frame mission mod run only in Gameplay and DemoMode, so Pause and the
        // wait states stop both. The mod receives the current speedMod each frame.
        if (currentGameState == RaldaraGameState.Gameplay || currentGameState == RaldaraGameState.DemoMode) {
            GameplayInput();
			if (currentMissionEngine.GetCurrentMissionMod () != null) {
				currentMissionEngine.GetCurrentMissionMod ().UseCurrentModOnUpdate (speedMod);
			}
        }

		if (currentGameState == RaldaraGameState.GameOver) {

		} 

	}

	//******************** RESTART CURRENT MISSION ************************

	public void RestartCurrentMission(){

		// Replays the current mission from the result panel. InitValuesForMission resets speed,
		// score, continues and background before the state goes back to Gameplay.
		audioEngine.PlaySoundFx("keyButton",0);

		InitValuesForMission ();

		gameOverPanel.gameObject.SetActive (false);

		guiDownInfoText.ShowMenu ();

		if (currentMissionEngine != null) {
			currentMissionEngine.gameObject.SetActive (true);
		}

		currentGameState = RaldaraGameState.Gameplay;

		guiDownInfoText.UpdateStatusInfo (2);

	}

	//******************** RETURN TO MAIN MENU ************************

	public void ReturnToMainMenu(){

		// Undoes a run for the title screen: rotation, scale and material go back to defaults, the
		// palette returns to the endless one and fades to its first color, the mission is
		// restarted, menu music volume resumes and the state becomes Menu.
		audioEngine.PlaySoundFx("keyButton",0);

		ResetPlayerRotation ();
		// Sets scaleMod to 1 and applies it, restoring player scale and a light intensity of 4.
		ResetPlayerScaleAndMaterial();

		// The palette must be switched before ChangeBackColorToID, which indexes
		// currentBackgroundColorsArray.
		currentBackgroundColorsArray = backgroundColorsArrayForEndless;
		ChangeBackColorToID (0);

		patternChangeEffectEngine.ChangeBckgroundMaterialToDefault ();
		RestartScore ();

		currentMissionEngine.RestartMission ();

		guiTitleScreenMenu.RestartTitleMenu ();
		InitMainMenuTexts ();

		gameplayHudPanel.gameObject.SetActive (false);

		audioEngine.ResumeMenuMusicVolume();

		gameOverPanel.gameObject.SetActive (false);
		guiDownInfoText.gameObject.SetActive (false);
		currentGameState = RaldaraGameState.Menu;

	}

	//******************** INIT VALUES FOR MISSION ************************

	void InitValuesForMission(){

		// Speed restarts at the mission's levelStartSpeedMod, while scaleMod restarts at 1 and is
		// applied at once, so the player is back at normal size before play begins.
		speedMod = currentMissionEngine.levelStartSpeedMod;
		ResetPlayerRotation ();
		scaleMod = 1.0f;
		ChangeScaleAndLight ();

		RestartScore ();

		// Clearing continuesUsedNum gives each new run its full maxContinuesNum continues.
		continuesUsedNum = 0;
		demoScore = false;

        audioEngine.StartMusicForEndless();
		audioEngine.ResumeEndlessMusicVolume();

		// With the score just reset to 0, CheckBackColorChange finds 0 % 10 == 0 and advances, so
		// a mission starts on palette index 1, or on 0 if the palette has a single color.
		currentBackColorID = 0;
		CheckBackColorChange ();
	
		ShowIngamePauseButton ();
		ShowIngameUpTexts ();

		guiTitleScreenMenu.HideUpInfoTexts ();

        // HideRemoveAdsButton acts only while ads are enabled.
        HideRemoveAdsButton();

		currentMissionEngine.RestartMission ();

	}

	//******************** INGAME PAUSE BUTTON ************************

	void ShowIngameUpTexts(){

		guiGameplayUpInfoTexts.ShowMenu ();

	}

	void HideIngameUpTexts(){
		
		guiGameplayUpInfoTexts.HideMenu ();
		
	}

	void ShowIngamePauseButton(){

		ingamePauseButton.SetActive (true);

	}
	
	void HideIngamePauseButton(){
		
		ingamePauseButton.SetActive (false);
		
	}
	
	//******************** RESPAWN ENEMY AT SPAWN POINT ************************

	public void respawnEnemyAtSpawnPoint(RaldaraEnemyScript enemyScript){

		int spawnPointID = 0;

		// Picks a random spawn point of the enemy's orientation. Integer Random.Range excludes its
		// upper bound, so any index can be chosen, and the array must not be empty. An enemy with
		// both flags set is passed to a horizontal and then a vertical point; with neither set,
		// nothing happens.
		if (enemyScript.isHorizontal) {
			spawnPointID = Random.Range (0, currentMissionEngine.hSpawnPoints.Length);
			currentMissionEngine.hSpawnPoints [spawnPointID].spawnEnemyInPoint (enemyScript);
		}

		if (enemyScript.isVertical) {
			spawnPointID = Random.Range (0, currentMissionEngine.vSpawnPoints.Length);
			currentMissionEngine.vSpawnPoints [spawnPointID].spawnEnemyInPoint (enemyScript);
		}
        
    }

	//******************** GET SPEED MOD WITH LEVEL ************************

	public float GetSpeedModWithLevel(){
		
		// The per-point speed increment shrinks linearly with level. With the defaults 0.01 and
		// 0.0001, level 1 gives 0.01 and level 51 gives 0.01 - 0.005 = 0.005. From level 99 the
		// cap of 0.0098 applies and every point adds 0.0002. A level of 0 would make minusLevelMod
		// negative and return 0.0101.
		float minusLevelMod = levelsModIncLower * (gameDataEngine.currentLevel-1);
		
		if (speedModInc1 * 0.98f <= minusLevelMod) {
			minusLevelMod =speedModInc1 * 0.98f;
		}

		return speedModInc1 - minusLevelMod;

	}

    //******************** ADD COLLECTED ENEMY ************************

    public void AddCollectedEnemy( int numOfEnemies){

		// Collect missions count enemies apart from points, and the mission engine is asked to
		// check completion after each update.
		gameDataEngine.currentCollectedEnemies += numOfEnemies;

		currentMissionEngine.CheckMissionCompleteOnEnemyCollect ();
		
    }

	//******************** ON MISSION COMPLETE ************************

	public void OnMissionComplete(){

		// Only a mission that finishes during Gameplay counts, so demo runs never complete one.
		// The switch to WaitForEndOfMission below makes later calls return here, so completion is
		// saved once.
		if (currentGameState != RaldaraGameState.Gameplay) {

			return;
		}

		// Completion is saved at once, before the 0.5 s delay and the result panel.
		CompleteCurrentMissionInDataEngine ();

		currentGameState = RaldaraGameState.WaitForEndOfMission;

		playerContainer.currentPlayerScript.TurnOffPlayerRotation ();
        Debug.Log("MISION COMPLETE!!!!");

		HideIngamePauseButton ();
		HideIngameUpTexts ();
        ShowRemoveAdsButton();

        // The camera rotation is animated back to zero over 1.5 s with a bounce, as on death.
        AnimateRotation.Do (Camera.main.gameObject, EZAnimation.ANIM_MODE.To, 
			                new Vector3 (0f, 0f, 0f), EZAnimation.bounceOut, 1.5f, 0.0f);

		// ShowMissionCompleteInfo acts only if the state is still WaitForEndOfMission when it
		// runs.
		Invoke ("ShowMissionCompleteInfo",0.5f);

		DissableAllCameraEffects ();
		
	}

	//******************** COMPLETE CURRENT MISSION IN DATA ENGINE ************************

	void CompleteCurrentMissionInDataEngine(){

		gameDataEngine.CompleteMissionAndSaveData(currentMissionEngine);

	}
    
    //******************** SHOW MISSION COMPLETE INFO ************************

	void ShowMissionCompleteInfo(){

		// Cancelling drops any other pending call of this method, so it runs once per completion.
		CancelInvoke ("ShowMissionCompleteInfo");

		if (currentGameState != RaldaraGameState.WaitForEndOfMission) {
			
			return;
		}

		gameOverPanelGameObject.SetActive (true);
		gameOverPanel.BringIn ();

		guiGameOverMenu.ShowMissionComplete ();
		guiTitleScreenMenu.ShowUpInfoTexts ();

		// Data is saved and trophy progress is checked once the panel is up. The trophy count
		// comes from the title screen menu's number of completed missions.
		gameDataEngine.SaveGameDataOnGameOver ();

		trophiesEngine.CheckCompletedMissionsTrophiesProgress (guiTitleScreenMenu.GetNumOfCompletedMissions ());

		ChangeBackgroundColorOnGameOver (0);

		currentGameState = RaldaraGameState.MissionComplete;
   
	}

    //******************** ADD POINT ************************

	public void AddPoint(int numOfPoints){

		// Order matters: the mission mod hook runs first, then score, speed and scale grow, and
		// the background check sees the new score. Each point adds GetSpeedModWithLevel() to
		// speedMod but the full speedModInc1 to scaleMod, so at higher levels size keeps growing
		// at the same rate while speed growth slows.
		if (currentMissionEngine.GetCurrentMissionMod () != null) {
			currentMissionEngine.GetCurrentMissionMod ().UseCurrentModOnAddPiont ();
		}

		gameDataEngine.currentScore += numOfPoints;

		speedMod += GetSpeedModWithLevel();
        scaleMod += speedModInc1;
        ChangeScaleAndLight();

        UpdateScoreText();

		guiDownInfoText.UpdateStatusInfo (0);

		CheckBackColorChange ();
		
	}

	//******************** CHANGE SCALE AND LIGHT ************************
	
   	void ChangeScaleAndLight(){
	
        // Only X and Y are scaled; Z stays 1. Light intensity is 4 at scale 1 and 4.4 at scale
        // 1.1.
        playerContainer.currentPlayerScript.transform.localScale = new Vector3(scaleMod,scaleMod,1f);
		pointLight.intensity  = 4f* scaleMod; 
	}

	//******************** CHECK BACK COLOR CHANGE ************************
	
	void CheckBackColorChange(){

		// Works on the raw score, so a jump of more than 1 can skip a multiple: going from 9 to 11
		// with step 10 changes nothing.
		if (gameDataEngine.currentScore%backColorChangeStep==0) {
			ChangeBackColorToNext();
		}


	}

	//******************** CHANGE BACK COLOR TO NEXT ************************

	public void ChangeBackColorToNext(){

		// Wraps to 0 after the last entry, so with 4 colors the sequence runs 1, 2, 3, 0, 1.
		currentBackColorID++;

		if (currentBackColorID >= currentBackgroundColorsArray.Length) {
			currentBackColorID = 0;
		}

		ChangeBackColorToID (currentBackColorID);

	}

	//******************** CHANGE BACK COLOR TO ID ************************
	
	void ChangeBackColorToID(int colorID){
		
		// Fades over 0.5 s from the material's current color. colorID must be a valid index into
		// currentBackgroundColorsArray.
		FadeMaterial.Do(backgroundMaterial, EZAnimation.ANIM_MODE.To, currentBackgroundColorsArray[colorID], EZAnimation.linear , 0.5f, 0f);
		
	}

	//******************** CHANGE COLOR AMD LOGO ON GAMEOVER ************************

	void ChangeBackgroundColorOnGameOver(int colorID){

		// Always uses the endless palette, whatever the mission, so every result screen shares one
		// background.
		FadeMaterial.Do(backgroundMaterial, EZAnimation.ANIM_MODE.To, backgroundColorsArrayForEndless[colorID], EZAnimation.linear , 0.5f, 0f);

	}

	//******************** CHANGE LOGO COLORS ************************

	void ChangeLogoColors(){

		if (logoState == 0) {

			gameLogoUpSpriteText.Color = material1Color;
			gameLogoDownSpriteText.Color = material2Color;
			logoState = 1;

		} else {

            gameLogoUpSpriteText.Color = material2Color;
            gameLogoDownSpriteText.Color = material1Color;
            logoState = 0;
        }

	}

	//******************** UPDATE SCORE TEXT ************************
	
	void UpdateScoreText(){

		// Returns when no mission engine is set, so RestartScore can run from Start before one is
		// chosen.
		if (currentMissionEngine == null) {
			return;
		}

		// Mission types other than Endless and Collect leave the text unchanged.
		if (currentMissionEngine.missionType == RaldaraMissionType.Endless) {
            scoreSpriteText.Text = gameDataEngine.currentScore.ToString();

        }

        if (currentMissionEngine.missionType == RaldaraMissionType.Collect) {
            scoreSpriteText.Text = gameDataEngine.currentCollectedEnemies.ToString() + "/" 
				                 + currentMissionEngine.missionCollectTarget.ToString();

        }
		
	}

	//******************** CAN I PLAY THE GAME --> touch handler ************************

	public bool canIPlayTheGame(){

		// True only in Gameplay and DemoMode, the same states in which Update reads input.
		var tempReturn = false;

		if (currentGameState == RaldaraGameState.Gameplay || currentGameState == RaldaraGameState.DemoMode) {
			tempReturn = true;
		}

		return tempReturn;
	}


	//******************** GAME OVER ************************

    public void GameOver(){

		// Only a death during Gameplay starts the sequence; demo runs and the wait states ignore
		// it. The chain is WaitForGameOver now, RotateCameraOnDeath after 1 s,
		// ShowContinueOrGameOver 1 s later, then either the continue menu or, through
		// HideWrongColor, ShowGameOverPanel about 2 s after that.
		if(currentGameState != RaldaraGameState.Gameplay){

			return;
		}

		HideIngamePauseButton ();

		audioEngine.PlaySoundFx ("keyGameOver",0);
		cameraPanel.BringIn ();
		
		playerContainer.currentPlayerScript.TurnOffPlayerRotation ();

		currentGameState = RaldaraGameState.WaitForGameOver;

		Invoke ("RotateCameraOnDeath",1.0f);
      
    }

	//******************** ROTATE CAMERA ON GAMEOVER ************************
	
	void RotateCameraOnDeath(){
        
		// Effects are cleared once the camera animation has started, which also sets the frame
		// rate target back to 60.
		AnimateRotation.Do (Camera.main.gameObject, EZAnimation.ANIM_MODE.To, 
			new Vector3 (0f, 0f, 0f), EZAnimation.bounceOut, 1.5f, 0f);

		Invoke ("ShowContinueOrGameOver", 1.0f);

		DissableAllCameraEffects ();
	}

	//******************** SHOW CONTINUE OR GAMEOVER ************************
	
	void ShowContinueOrGameOver(){

		// continuesUsedNum is raised before the menu shows, so with maxContinuesNum 1 a second
		// death in the same run takes the else branch, which resets the counter to 0.
		if (isContinueEnabled) { 

			if (continuesUsedNum < maxContinuesNum) {
			
				continuesUsedNum++;
				ShowContinueMenu();

			} else {

				continuesUsedNum = 0;
				ShowWrongColorInfo();

			}

		} else {
		
			ShowWrongColorInfo();
		}

    }

	//******************** SHOW/HIDE WRONG COLOR MENU ************************


	public void ShowWrongColorInfo(){

		// Shows the continue menu for 1 s without InitContinueMenu; HideWrongColor then hides it
		// and schedules ShowGameOverPanel 1 s later. CancelInvoke before each Invoke keeps a
		// repeated call from scheduling a second step.
		guiContinueMenu.ShowContinue ();
		CancelInvoke ("HideWrongColor");
		Invoke ("HideWrongColor", 1.0f);
        
    }

	void HideWrongColor(){

		guiContinueMenu.HideContinue ();
		CancelInvoke ("ShowGameOverPanel");
		Invoke ("ShowGameOverPanel", 1.0f);

    }

    //******************** ON CANCEL CONTINUE MENU ************************
    
	public void OnCancelContinueMenu(){

		Invoke ("ShowGameOverPanel", 1.0f);
   
   }
    
	//******************** CONTINUE GAME PLAY ************************
    
	public void ContinueGameplay(){

		// Example: speedMod 2.0 with continueSpeedModPercent 0.7 gives 1.4; if the mission's
		// levelStartSpeedMod is 1.5, the floor wins and speed becomes 1.5. scaleMod is set to 1
		// but reaches the player only at the next ChangeScaleAndLight, which the next AddPoint
		// calls.
		float tempSpeedValue = (continueSpeedModPercent * speedMod);

		if (tempSpeedValue < currentMissionEngine.levelStartSpeedMod) {
			speedMod = currentMissionEngine.levelStartSpeedMod;
		} else {
			speedMod = tempSpeedValue;
		}

        scaleMod = 1.0f;

        ShowIngamePauseButton();

		audioEngine.ResumeEndlessMusicVolume();

        currentMissionEngine.RestartMissionEnemies ( true );
        currentGameState = RaldaraGameState.Gameplay;

    }
    
	//******************** STORE ENEMY IN COLLISION ************************
	
	public void StoreEnemyInCollision(RaldaraEnemyScript scriptToStore){

		enemyInCollisionScript = scriptToStore;

    }

	//******************** SHOW CONTINUE MENU ************************

	void ShowContinueMenu(){

		// The countdown is set up before the menu is shown.
		guiContinueMenu.InitContinueMenu (continueCounterStartValue);

		guiContinueMenu.ShowContinue ();

    }


	//******************** SHOW GAME OVER PANEL ************************

    private void ShowGameOverPanel(){

		// Cancelling first drops any other ShowGameOverPanel calls still waiting, so the panel and
		// the interstitial count run once.
		CancelInvoke ("ShowGameOverPanel");

		HideIngameUpTexts ();
		HideIngamePauseButton ();
        ShowRemoveAdsButton();
		
    
		// Best score handling is endless-only: the stored best is reloaded, replaced if this run
		// beat it, and reported. Trophy progress and the level report run even when demoScore is
		// set.
		if (currentMissionEngine.missionType == RaldaraMissionType.Endless) {
			
			gameDataEngine.currentBest = gameDataEngine.LoadBest ();
			
			// A run that started in demo mode never saves or reports a best score. demoScore is
			// set in StartDemoModeClick and cleared when any other run starts.
			if (!demoScore) {
                if (gameDataEngine.currentScore > gameDataEngine.currentBest) {
                    gameDataEngine.currentBest = gameDataEngine.currentScore;
                    gameDataEngine.SaveBest(gameDataEngine.currentBest);
				}
				socialEngine.ReportBestScore(gameDataEngine.currentBest);
			}
			
			trophiesEngine.CheckEndlessScoreTrophiesProgress(gameDataEngine.currentBest);
            socialEngine.ReportBestLevel (gameDataEngine.currentLevel);

        }

        gameOverPanelGameObject.SetActive(true);
        gameOverPanel.BringIn();

        guiGameOverMenu.ShowGameOver();
		guiTitleScreenMenu.ShowUpInfoTexts ();

		gameDataEngine.SaveGameDataOnGameOver ();

		ChangeBackgroundColorOnGameOver (0);

		currentGameState = RaldaraGameState.GameOver;

        // Called last, after the state is GameOver; it only counts game overs and may show an ad.
        RaldaraShowInterstitialAd ();
       
     
    }

	//******************** PREPARE VALUES AND MENU FOR START ************************

	void PrepareValuesAndMenuForStart(){
		
		// Setup shared by the endless and demo starts. It does not set the state, which each
		// caller does after setting its demo triggers. InitValuesForMission reads
		// currentMissionEngine, so a mission must already be set.
		guiDownInfoText.ShowMenu ();
		InitValuesForMission ();
		guiTitleScreenMenu.HideTitleScreenMenu ();
		
		gameplayHudPanel.gameObject.SetActive (true);
		gameplayHudPanel.BringIn ();

		guiDownInfoText.UpdateStatusInfo (2);

	}

	//******************** UI - START ENDLESS MODE CLICK ************************

	public void StartEndlessModeClick(){

		audioEngine.PlaySoundFx("keyButton",0);

		// The engine switch must come before PrepareValuesAndMenuForStart, whose
		// InitValuesForMission reads the mission's start speed and restarts it.
		ChangeCurrentMissionEngineTo (endlessMissionEngine);

		PrepareValuesAndMenuForStart ();

		demoModetriggerGameObject1.SetActive (false);
		demoModetriggerGameObject2.SetActive (false);
		
		currentGameState = RaldaraGameState.Gameplay;

    }

	//******************** UI - START DEMO MODE CLICK ************************
	
	public void StartDemoModeClick(){
		
		audioEngine.PlaySoundFx("keyButton",0);

		// Demo mode keeps whichever mission engine is current instead of switching, so one must
		// have been chosen before.
		PrepareValuesAndMenuForStart ();

		// The two demo trigger objects are active only in demo runs; every other start path turns
		// them off.
		demoModetriggerGameObject1.SetActive (true);
		demoModetriggerGameObject2.SetActive (true);

		demoScore = true;

		currentGameState = RaldaraGameState.DemoMode;

    }

	//******************** UI - SHOW OPTIONS MENU ************************

	public void ShowOptionsMenu(){
	
		audioEngine.PlaySoundFx("keyButton",0);

        // backToGameOver records where the back button returns, and BackToMainFromOptionsMenu
        // reads it. The player object is hidden while the side menu covers the screen.
        guiOptionsMenu.backToGameOver = false;

		guiTitleScreenMenu.HideTitleScreenMenu ();
		guiOptionsMenu.gameObject.SetActive (true);
        
		guiOptionsMenu.ShowOptionsMenu (6);

		playerContainer.currentPlayerScript.gameObject.SetActive (false);

	}

	//******************** UI - SHOW OPTIONS MENU FROM GAMEOVER ************************

	public void ShowOptionsMenuFromGameOver(){
		
		audioEngine.PlaySoundFx("keyButton",0);

		// The variant opened from the result panel also hides the HUD, the result panel, the
		// status text and the mission, which BackToGameOverFromOptionsMenu turns back on.
		guiOptionsMenu.backToGameOver = true;

		guiOptionsMenu.gameObject.SetActive (true);

		guiOptionsMenu.ShowOptionsMenu (6);

		playerContainer.currentPlayerScript.gameObject.SetActive (false);
		gameplayHudPanel.gameObject.SetActive (false);
		gameOverPanel.gameObject.SetActive (false);
		
		guiDownInfoText.gameObject.SetActive (false);
		currentMissionEngine.gameObject.SetActive (false);
	}

	//******************** UI - BACK TO MAIN MENU FROM OPTIONS ************************

	public void BackToMainFromOptionsMenu(){

		audioEngine.PlaySoundFx("keyButton",0);

		// Routes by the flag set when the menu opened. The main-menu branch brings the player back
		// 0.2 s later through ShowPlayer.
		if(guiOptionsMenu.backToGameOver){
			BackToGameOverFromOptionsMenu();
		}else{

			guiTitleScreenMenu.RestartTitleMenu ();
			InitMainMenuTexts ();
			guiOptionsMenu.HideOptionsMenu ();

			Invoke ("ShowPlayer", 0.2f);
		}



	}

	//******************** UI - BACK TO GAME OVER FROM OPTIONS ************************

	public void BackToGameOverFromOptionsMenu(){
		
		audioEngine.PlaySoundFx("keyButton",0);
		
		// Turns back on everything ShowOptionsMenuFromGameOver hid, then refreshes the result
		// panel's upper info.
		guiOptionsMenu.HideOptionsMenu ();
		
		gameplayHudPanel.gameObject.SetActive (true);
		gameOverPanel.gameObject.SetActive (true);
		
		guiDownInfoText.gameObject.SetActive (true);
		currentMissionEngine.gameObject.SetActive (true);
		
		playerContainer.currentPlayerScript.gameObject.SetActive (true);
		
		guiGameOverMenu.UpdateUpperInfo();

	}

	//******************** UI - SHOW HEROES MENU ************************

	public void ShowHeroesMenu(){
		
		audioEngine.PlaySoundFx("keyButton",0);

		// Same return-path flag as the options menu, read by BackToMainMenuFromHeroesMenu.
		guiHeroesMenu.backToGameOver = false;

		guiTitleScreenMenu.HideTitleScreenMenu ();
		guiHeroesMenu.ShowMenu ();

		playerContainer.currentPlayerScript.gameObject.SetActive (false);

	}

	//******************** UI - SHOW HEROES MENU FROM GAMEOVER ************************
	
	public void ShowHeroesMenuFromGameOver(){

		audioEngine.PlaySoundFx("keyButton",0);

		guiHeroesMenu.backToGameOver = true;

		guiHeroesMenu.ShowMenu ();

		playerContainer.currentPlayerScript.gameObject.SetActive (false);
		gameplayHudPanel.gameObject.SetActive (false);
		gameOverPanel.gameObject.SetActive (false);
		
		guiDownInfoText.gameObject.SetActive (false);
		currentMissionEngine.gameObject.SetActive (false);

	}

	//******************** UI - BACK TO GAMEOVER FROM HEROES MENU ************************
	
	public void BackToGameOverFromHeroesMenu(){
		
		// Called from BackToMainMenuFromHeroesMenu, which has already played the button sound. It
		// turns back on what ShowHeroesMenuFromGameOver hid.
		guiHeroesMenu.HideMenu ();
		
		gameplayHudPanel.gameObject.SetActive (true);
		gameOverPanel.gameObject.SetActive (true);
		
		guiDownInfoText.gameObject.SetActive (true);
		currentMissionEngine.gameObject.SetActive (true);
		
		playerContainer.currentPlayerScript.gameObject.SetActive (true);
		
		guiGameOverMenu.UpdateUpperInfo();

	}

	//******************** UI - BACK TO MAIN MENU FROM HEROES MENU ************************

	public void BackToMainMenuFromHeroesMenu(){

		audioEngine.PlaySoundFx("keyButton",0);

		// Returns to the result panel or to the title screen, depending on how the menu was
		// opened.
		if(guiHeroesMenu.backToGameOver){
			BackToGameOverFromHeroesMenu();
		}else{
		
			guiHeroesMenu.HideMenu ();
			
	        guiTitleScreenMenu.RestartTitleMenu ();
			InitMainMenuTexts ();
			Invoke ("ShowPlayer", 0.2f);

		}
    }

	//******************** UI - SHOW TROPHIES MENU ************************
	
	public void ShowTrophiesMenu(){
		
		audioEngine.PlaySoundFx("keyButton",0);

		guiTrophiesMenu.backToGameOver = false;

		guiTitleScreenMenu.HideTitleScreenMenu ();
		guiTrophiesMenu.ShowMenu ();
		
		playerContainer.currentPlayerScript.gameObject.SetActive (false);
		
	}

	//******************** UI - SHOW TROPHIES MENU FROM GAMEOVER ************************

	public void ShowTrophiesMenuFromGameOver(){

		audioEngine.PlaySoundFx("keyButton",0);

		guiTrophiesMenu.backToGameOver = true;

		guiTrophiesMenu.ShowMenu ();

		playerContainer.currentPlayerScript.gameObject.SetActive (false);
		gameplayHudPanel.gameObject.SetActive (false);
		gameOverPanel.gameObject.SetActive (false);

		guiDownInfoText.gameObject.SetActive (false);
		currentMissionEngine.gameObject.SetActive (false);

	}

	//******************** UI - BACK TO GAMEOVER FROM TROPHIES MENU ************************

	public void BackToGameOverFromTrophiesMenu(){

		// Turns back on what ShowTrophiesMenuFromGameOver hid; the button sound is played by the
		// caller.
		guiTrophiesMenu.HideMenu ();

		gameplayHudPanel.gameObject.SetActive (true);
		gameOverPanel.gameObject.SetActive (true);

		guiDownInfoText.gameObject.SetActive (true);
		currentMissionEngine.gameObject.SetActive (true);

		playerContainer.currentPlayerScript.gameObject.SetActive (true);

		guiGameOverMenu.UpdateUpperInfo();

	}

	//******************** UI - BACK TO MAIN MENU FROM TROPHIES MENU ************************
	
	public void BackToMainMenuFromTrophiesMenu(){

		audioEngine.PlaySoundFx("keyButton",0);

		if(guiTrophiesMenu.backToGameOver){
			BackToGameOverFromTrophiesMenu();
		}else{

				guiTrophiesMenu.HideMenu ();
				guiTitleScreenMenu.RestartTitleMenu ();
				InitMainMenuTexts ();
				Invoke ("ShowPlayer", 0.2f);
		}
	

	
	}


	//******************** UI - SHOW MISSIONS MENU ************************

	public void ShowMissionsMenu(){
		
		audioEngine.PlaySoundFx("keyButton",0);

		guiTitleScreenMenu.HideTitleScreenMenu ();
		// The missions menu keeps no return flag, so its back action always leads to the title
		// screen.
		guiMissionsMenu.ShowMenu ();
		
		playerContainer.currentPlayerScript.gameObject.SetActive (false);
		
	}


	//******************** UI - BACK TO MAIN MENU FROM MISSIONS MENU ************************
	
	public void BackToMainMenuFromMissionsMenu(){
		
		audioEngine.PlaySoundFx("keyButton",0);

		guiMissionsMenu.HideMenu ();

		guiTitleScreenMenu.RestartTitleMenu ();
		InitMainMenuTexts ();
		Invoke ("ShowPlayer", 0.2f);
		
	}

	//******************** UI - SHOW PLAYER ************************

	public void ShowPlayer(){
		// Cancels other pending ShowPlayer calls, so several delayed calls from quick menu changes
		// enable the player once.
		CancelInvoke ("ShowPlayer");
		playerContainer.currentPlayerScript.gameObject.SetActive (true);
	}

	//******************** ON CELECTED HERO CHANGE ************************

	public void OnSelectedHeroChange(){

		ShowCurrentSelectedHero();

	}

	//******************** SHOW CURRENT SELECTED HERO ************************

	public void ShowCurrentSelectedHero(){

        // The selected hero is shown in play and in the hero containers of both menus.
        playerContainer.ShowPlayer( heroesEngine.selectedHero.heroID);

		guiTitleScreenMenu.SetHeroInHeroesContainer (heroesEngine.selectedHero.heroID);
		guiGameOverMenu.SetHeroInHeroesContainer (heroesEngine.selectedHero.heroID);

	}

	//******************** RESET PLAYER SCALE ************************

	void ResetPlayerScaleAndMaterial(){

		scaleMod = 1.0f;
		ChangeScaleAndLight ();
		// The material change uses the variant that plays no point sound and, unlike AddPoint,
		// adds no score.
		playerContainer.currentPlayerScript.ChangePlayerMaterialToIDWithoutPointSFX(1);

	}

	//******************** UI - RUN MISSION FROM MISSION MENU ************************
	
	public void RunMissionFromMissionMenu(RaldaraMissionEngine newMissionEngineToRun){

        // The player reappears after 0.2 s, the same delay RunMission uses before
        // RunMissionGameplay runs.
        RunMission (newMissionEngineToRun);

        guiMissionsMenu.HideMenu ();

		Invoke ("ShowPlayer", 0.2f);

    }

	//******************** UI - RUN MISSION ************************

	public void RunMission(RaldaraMissionEngine newMissionEngineToRun){

		ChangeCurrentMissionEngineTo (newMissionEngineToRun);
		// Gameplay starts 0.2 s after the switch; currentGameState stays as it is until then.
		Invoke ("RunMissionGameplay", 0.2f);
   
    }

	//******************** RUN MISSION GAMEPLAY ************************
	
	void RunMissionGameplay(){

		// Same reset as the other starts, but it also reactivates the mission object, which the
		// side menus opened from the result panel leave inactive, and turns off the demo triggers.
		ResetPlayerRotation ();
		
		guiDownInfoText.ShowMenu ();
		
		InitValuesForMission ();
		
		gameplayHudPanel.gameObject.SetActive (true);
		gameplayHudPanel.BringIn ();
		demoModetriggerGameObject1.SetActive (false);
		demoModetriggerGameObject2.SetActive (false);
		
		if (currentMissionEngine != null) {
			currentMissionEngine.gameObject.SetActive (true);
		}
		
		currentGameState = RaldaraGameState.Gameplay;
		
		guiDownInfoText.UpdateStatusInfo (2);
	}

    //******************** CHANGE CURRENT MISSION ENGINE TO... ************************

	private void ChangeCurrentMissionEngineTo(RaldaraMissionEngine newMissionEngine){

		// Reselecting the current mission returns early, so enemy models are not initialized again
		// and the palette is not chosen again.
		if (currentMissionEngine == newMissionEngine) {

			return;
		}
        
		if (currentMissionEngine != null) {
			currentMissionEngine.gameObject.SetActive (false);
		}

		currentMissionEngine = newMissionEngine;

		// A mission with an empty palette falls back to the endless one.
		if (currentMissionEngine.missionBackgroundsColorsArray.Length > 0) {

			currentBackgroundColorsArray = currentMissionEngine.missionBackgroundsColorsArray;

		} else {

			currentBackgroundColorsArray = backgroundColorsArrayForEndless;
		}
		
		if (currentMissionEngine != null) {

			currentMissionEngine.InitEnemyModelsForMission();
			currentMissionEngine.gameObject.SetActive (true);
		}

	}

	//******************** RESET PLAYER ROTATION ************************

	void ResetPlayerRotation(){
		
		playerContainer.currentPlayerScript.ResetRotation ();
		
	}

	//******************** ON NEXT MISSION CLICK ************************

	public void OnNextMissionClick(){

		// A null result is only logged, and the result panel stays up.
		RaldaraMissionEngine nextMissionToRun = FindNextMissionEngine (currentMissionEngine);

		if (nextMissionToRun != null) {

			RunMission (nextMissionToRun);
			gameOverPanel.gameObject.SetActive (false);
			guiDownInfoText.ShowMenu ();

			guiDownInfoText.UpdateStatusInfo (2);

		} else {
			Debug.Log("!!! RaldaraGameManager !!! I cant find next mission in OnNextMissionClick()!!!!");
		}

	}

	//******************** FIND NEXT MISSION ENGINE ************************

	RaldaraMissionEngine FindNextMissionEngine(RaldaraMissionEngine startMissionEngine){

		// Missions are ordered by box, then by position in each box's package. The successor is
		// the next mission in the same package, else the first of the next box, else the first of
		// the first box: with boxes of 3 and 2 missions, the third of box 0 leads to box 1's
		// first, and box 1's second wraps to box 0's first. The loops do not stop on a match, so
		// the last occurrence decides; no match returns null.
		RaldaraMissionEngine retRaldaraMissionEngine = null;

		for (int j=0; j<guiMissionsMenu.missionBoxesArray.Length; j++) {
			for (int i=0; i<guiMissionsMenu.missionBoxesArray[j].missionPackage.missionsArray.Length; i++) {

				if (startMissionEngine == guiMissionsMenu.missionBoxesArray[j].missionPackage.missionsArray[i]) {

					if (i < guiMissionsMenu.missionBoxesArray[j].missionPackage.missionsArray.Length -1) {
						retRaldaraMissionEngine = guiMissionsMenu.missionBoxesArray[j].missionPackage.missionsArray[i+1];

					} else if (j<guiMissionsMenu.missionBoxesArray.Length -1) {

							retRaldaraMissionEngine = guiMissionsMenu.missionBoxesArray[j+1].missionPackage.missionsArray[0];

					 }                    else {
                        Debug.Log("!!!!!! LAST MISSION COMPLETE !!!! show here some info, temporary we will run first level!!!!");
						retRaldaraMissionEngine = guiMissionsMenu.missionBoxesArray[0].missionPackage.missionsArray[0];
                    }
				}			

			}
		}

		return retRaldaraMissionEngine;
	}


	//********** DISSABLE ALL CAMERA EFFECTS ************

	void DissableAllCameraEffects(){

		// Besides the camera filters, this resets the color and pattern effects and the 60 FPS
		// target, so effects left on by a run are cleared on death, on completion and when leaving
		// from pause.
		DissableCameraPostEffects ();

		colorChangeEffectEngine.ResetEffect ();
		patternChangeEffectEngine.ChangeBckgroundMaterialToDefault ();
        Set60FPS();
    }

	public void DissableCameraPostEffects(){
		
		// Filters are turned off by disabling their components, and the two newer effects by
		// deactivating their objects. The mission engine's EnableCurrentPostEffectsForUnPause
		// turns the needed ones back on.
		cameraEffectDream2.enabled = false;
		cameraEffectChromatical.enabled = false;
		cameraEffectSuperHexagon.enabled = false;
		cameraEffectGlitch1.enabled = false;
		cameraEffectArcadeFast.enabled = false;
		cameraEffectLED.enabled = false;
		cameraEffectVisionTunnel.enabled = false;
		cameraEffectCompression.enabled = false;
		cameraEffectBigFace.enabled = false;
		cameraEffectFishEye.enabled = false;
		cameraEffectRain01.enabled = false;
		cameraEffectRain02.enabled = false;

        cameraNewRainEffect01GameObject.SetActive(false);
        cameraNewBlizzardEffectGameObject.SetActive(false);
    }

	//***************** UNITY INTERSTITIAL AD  *******************

	public void RaldaraShowInterstitialAd(){

		// An interstitial needs three things: Time.time past timeToShowInterstitial, enough game
		// overs counted and the placement ready. A show pushes the next allowed time
		// interstitialTime seconds ahead.
		if (!showInterstitialAds) {
			return;
		}

		if ((Time.time >= timeToShowInterstitial)) {

			if (currentInterstitialGameOverNum >= interstitialGameoverNum) { 


				// Uses the "video" placement. When it is not ready nothing is shown and the
				// counter still grows, so the next game over tries again.
				bool adsReady = UnityEngine.Advertisements.Advertisement.IsReady("video");

				if (adsReady) {
				
					timeToShowInterstitial = Time.time + interstitialTime;
					UnityEngine.Advertisements.Advertisement.Show ("video");
                    currentInterstitialGameOverNum = 0;
				}


			}
		
		}

        // Runs on every call that gets past the showInterstitialAds check, even right after a
        // show. With interstitialGameoverNum 3, a show resets the counter to 0 and this makes it
        // 1; the next two game overs bring it to 2 and 3, so the third game over after a show can
        // show again, if 120 s have also passed.
        currentInterstitialGameOverNum = currentInterstitialGameOverNum + 1;

	}

	public void ShowRewardedUnityAdForContunue(){
		
		// Does nothing when the rewarded placement is not ready; RaldaraShowRewardedAdForContinue
		// checks readiness first and handles that case.
		if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo")) {
			var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = HandleShowUnityAdResult };
			UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
		}
		
	}
	
	private void HandleShowUnityAdResult (UnityEngine.Advertisements.ShowResult result) {
		// Every result unpauses the music paused by RaldaraShowRewardedAdForContinue. Only
		// Finished continues the run; Skipped and Failed let the continue countdown go on.
		switch (result) {
		case UnityEngine.Advertisements.ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
            guiContinueMenu.ContinueGame();
			audioEngine.UnPauseMusicForAdd();
			break;
		case UnityEngine.Advertisements.ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
            guiContinueMenu.ResumeContinueCounter();
			audioEngine.UnPauseMusicForAdd();
			break;
		case UnityEngine.Advertisements.ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
            guiContinueMenu.ResumeContinueCounter();
			audioEngine.UnPauseMusicForAdd();
			break;
		}
	}

    //***** GET CREDITS MONEY ********************************

    public void ShowRewardedUnityAdForMoney()
    {

        if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {
            var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = HandleShowUnityAdMoneyResult };
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
        }

    }

    private void HandleShowUnityAdMoneyResult(UnityEngine.Advertisements.ShowResult result)
    {
        // Only a fully watched ad grants 100 credits; a skipped or failed ad only restores the
        // music.
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                AddCreditsMoney(100);
				audioEngine.UnPauseMusicForAdd();
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
				audioEngine.UnPauseMusicForAdd();
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
				audioEngine.UnPauseMusicForAdd();
                break;
        }
    }

	public bool CheckIfAddsAreReady(){

		// Readiness of the rewarded placement that both reward flows use.
		return UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo");
	}

    //******************** SHOW / HIDE REMOVE ADS BUTTON  ************************

    public void ShowRemoveAdsButton()
    {

        // Showing and hiding act only while ads are enabled, so after removal the button is left
        // as it is. RemoveAdsInGame relies on this by hiding the button before turning ads off.
        if (adsEnabledInGame)
        {
            guiUpRemoveAdsButton.ShowButton();
        }

    }
    public void HideRemoveAdsButton()
    {

        if (adsEnabledInGame)
        {
            guiUpRemoveAdsButton.HideButton();
        }

    }

    //******************** RALDARA REWARED VIDEO !!!!!!!!!!!!!!!!!!  ************************

    public void RaldaraShowRewardedAdForContinue()
    {

        // When no ad is ready, the continue countdown resumes and the menu's buttons are shown
        // again.
        if (!UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
        {

            guiContinueMenu.ResumeContinueCounter();
            guiContinueMenu.ShowContinueMenuButtons();
            
            return;
        }

		ShowRewardedUnityAdForContunue ();
		// Music is paused after Show is requested; every result path in HandleShowUnityAdResult
		// unpauses it.
		audioEngine.PauseMusicForAdd();

    }

    /// <summary>
    /// A granted reward continues the run like a finished ad; the declined and unavailable
    /// callbacks below resume the countdown. All three unpause the music.
    /// </summary>
    private void OnRewardGrantedforContinue(FGLEnhance.RewardType rewardType, int rewardValue)
    {
        guiContinueMenu.ContinueGame();
		audioEngine.UnPauseMusicForAdd();
	}

    private void OnRewardDeclinedForContinue()
    {
		Debug.Log("OnRewardDeclinedForContinue :: Reward declined");
        guiContinueMenu.ResumeContinueCounter();
				audioEngine.UnPauseMusicForAdd();
    }

    private void OnRewardUnavailableForContinue()
    {

		Debug.Log("OnRewardUnavailableForContinue :: Reward unavailable");
		guiContinueMenu.ResumeContinueCounter();
				audioEngine.UnPauseMusicForAdd();
	}



    //******************** RALDARA REWARED VIDEO - FOR FREE MONEY !!!!!!!!!!!!!!!!!!  ************************

    public void RaldaraShowRewardedAdForFreeMoney()
	{

		if (!UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
		{
			return;
		}

		ShowRewardedUnityAdForMoney ();
		audioEngine.PauseMusicForAdd();

	}
    
	/// <summary>
	/// Same payout as a finished money ad, 100 credits; the declined and unavailable callbacks
	/// below only restore the music.
	/// </summary>
	private void OnRewardGrantedforFreeMoney(FGLEnhance.RewardType rewardType, int rewardValue)
    {
		AddCreditsMoney(100);
		audioEngine.UnPauseMusicForAdd();
    }
    
	private void OnRewardDeclinedForFreeMoney()
    {
		audioEngine.UnPauseMusicForAdd();
	}

	private void OnRewardUnavailableForFreeMoney()
	{
		audioEngine.UnPauseMusicForAdd();
	}

    //******************** CONTINUE GAME FOR MONEY ************************

    public void ContinueGameForMoney()
    {

        // TryToSpendMoney returns 0 or less when the spend went through. A positive value means it
        // did not, and that value is passed on to the no-money panel. The up info texts animate in
        // both cases.
        int spendReturn = gameDataEngine.TryToSpendMoney(moneyForContinue);

        if (spendReturn <= 0)
        {

            guiContinueMenu.ContinueGame();

        }
        else
        {

            guiContinueMenu.ShowNoMoneyPanel(spendReturn);
        }

		guiGameplayUpInfoTexts.AnimateLeftAndRightTextAnimators ();


    }
    //********************  BUY CREDITS (MONEY) FROM RALDARA GUI ************************

    public void ShowBuyCreditsMenu()
    {

        // Does nothing, not even the button sound, until the purchaser reports it is initialized.
        if (purchaserEngine.IsInitialized())
        {

			audioEngine.PlaySoundFx("keyButton",0);

            guiBuyCreditsMenu.ShowMenu();

        }


    }

    //********************  ADD CREDITS MONEY FROM BUY ************************

    public void AddCreditsMoneyFromBuy(int addCreditsValue)
    {
        // Product buttons are shown again after the credits are added.
        AddCreditsMoney(addCreditsValue);

        guiBuyCreditsMenu.ShowAllProductsButtons();
    }

    public void AddCreditsMoney(int addCreditsValue)
    {

        gameDataEngine.AddMoney(addCreditsValue);

		// Only counters in menus active in the hierarchy are animated or refreshed.
		if (guiTitleScreenMenu.guiUpInfoTexts.gameObject.activeInHierarchy) {
			guiTitleScreenMenu.guiUpInfoTexts.AnimateLeftAndRightTextAnimators ();
		}

		if (guiGameOverMenu.gameObject.activeInHierarchy) {
			guiGameOverMenu.UpdateUpperInfo ();
		}

    }
    //********************  REMOVE ADS MONEY FROM BUY ************************

    public void RemoveAdsInGameFromBuy()
    {
        

        // The 500-credit bonus needs ads to be still enabled, so a call after removal adds
        // nothing.
        if (adsEnabledInGame) {
            AddCreditsMoney(500);
        }

        RemoveAdsInGame();


    }


    //********************  REMOVE ADS IN GAME ************************


    public void RemoveAdsInGame()
    {

        // Hiding must come before TurnOffAllAds, because HideRemoveAdsButton acts only while
        // adsEnabledInGame is true. The removal is then passed to the data engine.
        HideRemoveAdsButton();
        TurnOffAllAds();
        gameDataEngine.TurnOffAdsInGame();

    }
    //******************** TURN OFF ADS ************************

    void TurnOffAllAds()
    {

        adsEnabledInGame = false;
        showInterstitialAds = false;
        showRewardAds = false;

    }

    //******************** SHOW INFO MENU / MORE MONEY FROM OTHER MENUS ************************

    public void ShowBuyMoreMoneyMenuFromInfoMenu()
    {

        
        ShowBuyCreditsMenu();
        
        

    }

	//******************** PAUSE / UNPAUSE ************************
    
	public void PauseGameplay(){

		// Setting Pause stops Update from reading input and running the mission mod; filters are
		// turned off while the pause menu shows.
		DissableCameraPostEffects();

		guiPauseMenu.ShowMenu ();

		currentGameState = RaldaraGameState.Pause;

	}

	public void UnPauseGameplay(){

		if (currentMissionEngine != null) {
			currentMissionEngine.EnableCurrentPostEffectsForUnPause();
		}

		// The mission engine turns its own post effects back on before play resumes, since
		// PauseGameplay disabled all of them.
		currentGameState = RaldaraGameState.Gameplay;

	}


	//******************** RESTORE PURCHASES  ************************

	public void RestorePurchases(){

		purchaserEngine.RestorePurchases ();
	}

	//******************** ROTATE CAMERA ON BACK TO MAIN MENU FROM PAUSE MENU ************************


	public void RotateCameraOnBackToMainMenuFromPauseMenu(){

		// Prepares the screen for leaving a paused run: it hides the in-game HUD parts, shows the
		// remove ads button, rotates the camera back and clears effects. The state is not changed
		// here.
		HideIngameUpTexts ();
		HideIngamePauseButton ();
		ShowRemoveAdsButton();

		AnimateRotation.Do (Camera.main.gameObject, EZAnimation.ANIM_MODE.To, 
			new Vector3 (0f, 0f, 0f), EZAnimation.bounceOut, 1.5f, 0.0f);

		DissableAllCameraEffects ();


	}

	//********************  CHANGE SCALE MOD ************************

	public void ChangeScaleMod(float newScaleMod){
		// Only stores the value; it reaches the player and the light at the next
		// ChangeScaleAndLight, for example on the next AddPoint.
		scaleMod = newScaleMod;
	}

    //********************  SET FRAME RATE ************************

    public void Set60FPS(){

        // Writes targetFrameRate only when it differs. Set30FPS below is the counterpart, and
        // Awake and DissableAllCameraEffects both go back to 60.
        if (Application.targetFrameRate != 60){
            Application.targetFrameRate = 60;
        }


    }


    public void Set30FPS()
    {

        if (Application.targetFrameRate != 30)
        {
            Application.targetFrameRate = 30;
        }


    }

}
