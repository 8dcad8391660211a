/*
 * Plays the game end to end through the GameTest harness, one fact per feature. Each test drives
 * the host with clicks, taps, holds, frames and waits in game time. It then checks three things:
 * the text dump in Screen, with lines such as "text Name: value", "button Name: label" and "mesh
 * Name"; the game's data and state objects; and the console output, where sounds, ads, analytics,
 * social reports and opened links appear as lines. The tests expect a new save at the start: no
 * credits, no best score and no completed missions.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, as a player sees it.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void TitleScreenRevealsItsEntriesAndInfoTexts ()
	{
		// A new save shows zeros everywhere: an endless best of -0-, 0 of 20 missions, level 1 at
		// 0% experience and #0 credits.
		string screen = Screen;
		Assert.Contains ("text LogoUp: EXTRA", screen);
		Assert.Contains ("text StartEndlessCaptionDown: ENDLESS", screen);
		Assert.Contains ("text StartEndlessInfo: -0-", screen);
		Assert.Contains ("text StartMissionsInfo: -0/20-", screen);
		Assert.Contains ("button Options", screen);
		Assert.Contains ("text LevelInfo: LVL 1 0%", screen);
		Assert.Contains ("text CreditsInfo: #0", screen);
		Assert.Contains ("button RemoveAds: [ REMOVE ADS ]", screen);
	}

	[Fact]
	public void EndlessRunScoresTapsCollectsSameColourAndEndsOnWrongColour ()
	{
		Click ("StartEndless", 0.1f);
		Color background = Game.backgroundMaterial.color;
		// One tap is one point, and it moves the player from material 0 to material 1. The score
		// text updates in the same step.
		host.Tap ();
		Assert.Equal (1, (int)Data.currentScore);
		Assert.Equal (1, Player.currentMaterialId);
		Assert.Contains ("text Score: 1", Screen);
		// A 1.2 s hold keeps on scoring: by the end the score has reached at least 10, the player
		// has grown past 1.09 in x, and the background colour has moved on from its start.
		host.Hold (1.2f);
		Assert.True (Data.currentScore >= 10);
		Assert.True (Player.transform.localScale.x > 1.09f);
		Assert.NotEqual (background, Game.backgroundMaterial.color);

		PlayUntil (() => Data.currentCollectedEnemies >= 1);
		// First() takes any enemy that has been collected; 0.2 s later that enemy must be back in
		// play.
		RaldaraEnemyScript collected = Game.currentMissionEngine.enemiesArray.First (e => !e.isAlive);
		host.Wait (0.2f);
		Assert.True (collected.isAlive);
		// back from a spawn point: 8 or 10 units out on the left or at the top
		Assert.True (collected.transform.position.x < -7f || collected.transform.position.y > 7f);
		// the endless tutorial's third text
		PlayUntil (() => output.ToString ().Contains ("Sound: voiceEveryChangeIsAPoint"));

		// A hit by a wrong colour does not end the run at once: the game waits in WaitForGameOver,
		// where the continue offer comes next.
		LoseRun ();
		Assert.Equal (RaldaraGameState.WaitForGameOver, Game.currentGameState);
	}

	[Fact]
	public void ContinuePaysOrOpensTheNoMoneyPanelOrWatchesAnAd ()
	{
		Click ("StartEndless");
		LoseRun ();
		host.Wait (3.5f);
		// After 3.5 s the continue panel offers a continue for 100 credits and shows the score at
		// the moment of losing.
		Assert.Contains ("button ContinuePay: #100", Screen);
		Assert.Contains ("text ContinueScore: " + Data.currentScore, Screen);
		Click ("ContinuePay");
		// With 0 credits, paying opens the no-money panel with the shortfall, 100 - 0 = 100. Its
		// free-credits button then adds exactly 100.
		Assert.Contains ("text NoMoneyCaption2: YOU NEED #100 MORE", Screen);
		Click ("NoMoneyFreeCredits", 1.5f);
		Assert.Equal (100, (int)Data.currentMoney);
		Click ("ContinuePay");
		// The second attempt spends the 100 and resumes the run with 0 left.
		Assert.Equal (0, (int)Data.currentMoney);
		Assert.Equal (RaldaraGameState.Gameplay, Game.currentGameState);

		// Raising maxContinuesNum to 2 lets a second continue be offered after the first was used;
		// this one is taken by watching an ad.
		Game.maxContinuesNum = 2;
		LoseRun ();
		host.Wait (2.5f);
		Click ("ContinueWatchAd");
		Assert.Equal (RaldaraGameState.Gameplay, Game.currentGameState);
	}

	[Fact]
	public void GameOverShowsScoreSavesBestReportsAndRestarts ()
	{
		Click ("StartEndless", 0.1f);
		// Each tap scores one, so 50 taps give a score of at least 50.
		for (int i = 0; i < 50; i++) {
			host.Tap ();
		}
		LoseToGameOver ();
		host.Wait (2f);
		int score = Data.currentScore;
		string screen = Screen;
		Assert.True (score >= 50);
		Assert.Contains ("text GameOverScore: " + score, screen);
		Assert.Contains ("button Plus: +", screen);
		Assert.Contains ("text GameOverBest: BEST " + score, screen);
		// Credits gained are the score divided by ten, rounded half up by the +5. For a score of
		// 55, (55+5)/10 = 6; for 54, 59/10 = 5.
		Assert.Contains ("text GameOverCreditsGained: CREDITS: #" + (score + 5) / 10, screen);
		// On a new save this score is also the best. It is saved and reported to the social
		// service together with level 1.
		Assert.Equal (score, Data.LoadBest ());
		Assert.Contains ("Social: best score " + score + " reported", output.ToString ());
		Assert.Contains ("Social: best level 1 reported", output.ToString ());
		// The first trophy is the one the trophy test unlocks with an endless score of 60, and it
		// unlocks here too.
		Assert.True (Game.trophiesEngine.trophiesArray [0].isUnlocked);
		Assert.Contains ("Analytics: endlessGameover {score=" + score + ", best=" + score, output.ToString ());
		Assert.DoesNotContain ("Ad: video", output.ToString ());

		// Restart goes straight into a new run at score 0 without passing through the title.
		Click ("Restart");
		Assert.Equal (RaldaraGameState.Gameplay, Game.currentGameState);
		Assert.Contains ("text Score: 0", Screen);
		LoseToGameOver ();
		Click ("Menu", 3f);
		Assert.Equal (RaldaraGameState.Menu, Game.currentGameState);
		// The title's endless button now shows the saved best between dashes.
		Assert.Contains ("text StartEndlessInfo: -" + score + "-", Screen);
	}

	[Fact]
	public void MissionsMenuShowsPackagesAndPagesOfDetailBoxes ()
	{
		Click ("StartMissions");
		// The rain package counts 0 of its 8 missions as done.
		Assert.Contains ("text MissionBoxRainCounter: 0/8", Screen);
		Click ("MissionBoxRain", 2f);
		string screen = Screen;
		// The 8 missions fill 2 pages. With none done, page 1 opens with mission 1 selected and
		// mission 2 locked; its caption carries the mission's extra label.
		Assert.Contains ("text MissionsPage: 1/2", screen);
		Assert.Contains ("mesh MissionDetail1Selected", screen);
		Assert.Contains ("text MissionDetail2Caption: RAIN 2 (faint)", screen);
		Assert.Contains ("mesh MissionDetail2Locked", screen);
		// A page holds four details, so page 2 starts with RAIN 5. A second Right wraps back to
		// page 1.
		Click ("MissionsRight");
		Assert.Contains ("text MissionDetail1Caption: RAIN 5", Screen);
		Click ("MissionsRight");
		Assert.Contains ("text MissionsPage: 1/2", Screen);
		// Back climbs one level per click: first to the package boxes, then to the title.
		Click ("MissionsBack", 1.5f);
		Assert.Contains ("button MissionBoxGlitch", Screen);
		Click ("MissionsBack", 3f);
		Assert.Contains ("button StartEndless", Screen);

		// with every mission done, the package opens on its last page
		foreach (RaldaraMissionEngine mission in Game.guiMissionsMenu.missionBoxesArray [0].missionPackage.missionsArray) {
			Data.CompleteMissionAndSaveData (mission);
		}
		Click ("StartMissions");
		Click ("MissionBoxRain", 2f);
		Assert.Contains ("text MissionsPage: 2/2", Screen);
		Assert.Contains ("text MissionDetail1Caption: RAIN 5", Screen);
	}

	[Fact]
	public void MissionRunCompletesAndNextMissionRunsThenFails ()
	{
		Click ("StartMissions");
		Click ("MissionBoxRain", 1f);
		Click ("MissionDetail1", 1f);
		RaldaraMissionEngine first = Game.currentMissionEngine;
		Assert.Equal ("RAIN 1", first.missionName);
		// A rain mission runs at 30 frames per second with the rain camera effect. Completing it
		// sets 60 again.
		Assert.Equal (30, Application.targetFrameRate);
		Assert.Contains ("camera effects: Atmosphere_Rain", Screen);
		PlayUntil (() => Game.currentGameState == RaldaraGameState.MissionComplete);
		Assert.True (first.wasCompleted);
		// After this first completion, ObscuredPrefs holds the string "1" under kum.
		Assert.Equal ("1", ObscuredPrefs.GetString ("kum"));
		Assert.Equal (60, Application.targetFrameRate);
		host.Wait (2f);
		Assert.Contains ("text MissionEndComplete: COMPLETE!", Screen);
		// The completion event carries the mission's name, the enemies collected and its target, 3
		// of 3.
		Assert.Contains ("Analytics: missionComplete {missionName=RAIN 1, collected=3, target=3", output.ToString ());

		// NextMission starts RAIN 2 at once. Losing it leads to FAILED and a missionFailed event,
		// with no continue panel on the way.
		Click ("NextMission", 1f);
		Assert.Equal ("RAIN 2", Game.currentMissionEngine.missionName);
		Assert.Equal (RaldaraGameState.Gameplay, Game.currentGameState);
		LoseToGameOver ();
		host.Wait (1.5f);
		Assert.Contains ("text MissionEndFailed: FAILED", Screen);
		Assert.Contains ("Analytics: missionFailed {missionName=RAIN 2", output.ToString ());
	}

	[Fact]
	public void HeroesAreSelectedBoughtAndUnlockedOnFacebook ()
	{
		Click ("Heroes");
		// Box numbers start at 1 while heroesArray starts at 0, so HeroBox2 is the hero at index
		// 1, priced at 100. With 0 credits the no-money panel opens instead of a purchase.
		Click ("HeroBox2");
		Assert.Contains ("text NoMoneyCaption2: YOU NEED #100 MORE", Screen);
		Click ("NoMoneyFreeCredits", 1.5f);
		Click ("HeroBox2");
		Assert.Equal (0, (int)Data.currentMoney);
		// Buying also selects the hero and renames the player object after its index, Player1.
		// Index 1 is saved under ksh.
		Assert.Same (Game.heroesEngine.heroesArray [1], Game.heroesEngine.selectedHero);
		Assert.Equal ("Player1", Player.name);
		Assert.Contains ("mesh HeroBox2Selected", Screen);
		Assert.Equal (1, ObscuredPrefs.GetInt ("ksh"));

		Click ("HeroBox1");
		Assert.Equal ("Player0", Player.name);
		// On the next page, box 1 is heroesArray[4], which only a Facebook like unlocks. The click
		// opens the page, and the unlock and selection happen when the app regains focus.
		Click ("HeroesRight");
		Assert.Contains ("text HeroBox1Facebook: LIKE ON FACEBOOK TO UNLOCK", Screen);
		Click ("HeroBox1");
		Assert.Contains ("OpenURL: https://www.facebook.com/", output.ToString ());
		Assert.False (Game.heroesEngine.heroesArray [4].isUnlocked);
		host.Execute ("focus");
		Assert.True (Game.heroesEngine.heroesArray [4].isUnlocked);
		Assert.Equal ("Player4", Player.name);
		Click ("HeroesBack", 3f);
		// The title screen shows the mesh of the selected hero.
		Assert.Contains ("mesh TitleHero4", Screen);
	}

	[Fact]
	public void TrophiesShowCounterPagesDetailsAndOnlineReports ()
	{
		// An endless score of 60 unlocks the first of 20 trophies, so the counter reads 1 / 20.
		Game.trophiesEngine.CheckEndlessScoreTrophiesProgress (60);
		Click ("Trophies");
		Assert.Contains ("text TrophiesCounter: - - - - [ 1 / 20 ] - - - -", Screen);
		Assert.Contains ("mesh TrophyBox1Unlocked", Screen);
		// Left from page 1 wraps round to the last of 4 pages, and Right wraps back to page 1.
		Click ("TrophiesLeft");
		Assert.Contains ("text TrophiesPage: 4 / 4", Screen);
		Click ("TrophiesRight");
		Click ("TrophyBox1", 1.5f);
		// The details show the unlock date, today's, as day.month.year; a trophy still locked
		// shows LOCKED.
		string today = System.DateTime.Now.ToString ("dd.MM.yyyy");
		Assert.Contains ("text TrophyName: 01 - FIRST DAY", Screen);
		Assert.Contains ("text TrophyUnlocked: " + today + " UNLOCKED!", Screen);
		Click ("TrophyDetailsBack");
		Click ("TrophyBox2", 1.5f);
		Assert.Contains ("text TrophyUnlocked: LOCKED", Screen);
		Click ("TrophyDetailsBack");
		Click ("OnlineTrophies");
		// OnlineTrophies reports FIRST DAY under its GPGSIds id as complete at 100%.
		Assert.Contains ("Achievement " + GPGSIds.achievement_01__first_day + ": 100%", output.ToString ());
		Click ("TrophiesBack", 3f);
		Assert.Contains ("button StartEndless", Screen);
	}

	[Fact]
	public void OptionsChangeSoundVolumesAndLanguageAndReturnWhereTheyCameFrom ()
	{
		Click ("Options", 1.5f);
		Click ("MusicOnOff", 1f);
		Assert.False (Data.isMusicOn);
		Assert.Contains ("button MusicOnOff: MUSIC OFF", Screen);
		// Volumes move in steps of 10 on a 0 to 100 scale. Sound up leaves it at 60, which the sfx
		// source plays as 0.6.
		Click ("MusicVolDown");
		Click ("SoundVolUp");
		Assert.Contains ("text SoundVol: 60", Screen);
		Assert.Equal (0.6f, Game.audioEngine.sfxAudioSource.volume, 3);
		Click ("Language", 1f);
		// The language button changes every caption at once: Back reads WROC and the endless
		// caption BEZ KONCA.
		Assert.Contains ("button OptionsBack: WROC", Screen);
		Click ("OptionsBack", 3f);
		Assert.Contains ("text StartEndlessCaptionDown: BEZ KONCA", Screen);

		Click ("StartEndless");
		// the run's music keeps the level chosen in the options
		Assert.Equal (0.4f, Game.audioEngine.musicAudioSource.volume, 3);
		LoseToGameOver ();
		// Options opened from the game over screen returns there, while from the title it returns
		// to the title.
		Click ("GameOverOptions", 1.5f);
		Click ("OptionsBack", 1f);
		Assert.Contains ("button Restart: RESTART", Screen);
	}

	[Fact]
	public void PauseStopsTheRunUntilBackAndQuitReturnsToTitle ()
	{
		Click ("StartEndless");
		Click ("PauseButton");
		Assert.Equal (RaldaraGameState.Pause, Game.currentGameState);
		Assert.Contains ("text PauseCaption: PAUSE", Screen);
		// While paused, enemies stay exactly where they were.
		Vector3 enemy = Game.currentMissionEngine.enemiesArray [0].transform.position;
		host.Wait (1f);
		Assert.Equal (enemy, Game.currentMissionEngine.enemiesArray [0].transform.position);
		Click ("PauseMusicVolDown");
		// the run's music plays at full volume: one step down is 90
		Assert.Equal (0.9f, Game.audioEngine.musicAudioSource.volume, 3);
		// Leaving pause does not resume at once: the state is still Pause after 0.5 s, and
		// Gameplay is back within one more second.
		Click ("PauseBack", 0.5f);
		Assert.Equal (RaldaraGameState.Pause, Game.currentGameState);
		host.Wait (1f);
		Assert.Equal (RaldaraGameState.Gameplay, Game.currentGameState);
		Click ("PauseButton");
		// Quitting from the pause menu ends the run and returns to the title.
		Click ("PauseQuit", 3f);
		Assert.Equal (RaldaraGameState.Menu, Game.currentGameState);
		Assert.Contains ("button StartEndless", Screen);
	}

	[Fact]
	public void CreditsMenuShowsPricesAndTheStoreDeclinesUnlessPaid ()
	{
		Click ("Plus");
		// Opening the credits menu lists the packs with their prices and logs showMoneyMenu.
		Assert.Contains ("button Buy3000: #3000 CREDITS - $2.99", Screen);
		Assert.Contains ("Analytics: showMoneyMenu", output.ToString ());
		// host.Click is called directly so the screen can be read before the store answers. The
		// Buy1000 button is gone until then and returns within 0.5 s, with no credits added for an
		// unpaid product.
		host.Click ("Buy1000");
		Assert.DoesNotContain ("button Buy1000", Screen);
		host.Wait (0.5f);
		Assert.Contains ("button Buy1000", Screen);
		Assert.Equal (0, (int)Data.currentMoney);

		// Once the product is marked paid, buying it adds its full 5000 credits.
		UnityEngine.Purchasing.StoreStandIn.MarkPaid ("raldara.credits5000");
		Click ("Buy5000");
		Assert.Equal (5000, (int)Data.currentMoney);
		Click ("BuyCreditsBack");

		// Before payment, RemoveAds changes nothing: the button stays, ads stay on and the credits
		// stay at 5000.
		Click ("RemoveAds");
		Assert.Contains ("button RemoveAds", Screen);
		Assert.True (Game.adsEnabledInGame);
		Assert.Equal (5000, (int)Data.currentMoney);
		UnityEngine.Purchasing.StoreStandIn.MarkPaid ("raldara.removeads");
		// A paid remove-ads purchase turns ads off, is saved, and brings 500 credits with it: 5000
		// + 500 = 5500.
		Game.purchaserEngine.BuyRemoveAds01 ();
		host.Wait (0.5f);
		Assert.False (Game.adsEnabledInGame);
		Assert.Equal (5500, (int)Data.currentMoney);
		Assert.True (Data.WhereAdsRemoved ());
	}

	[Fact]
	public void FreeCreditsPlayARewardedAdWorth100 ()
	{
		Click ("Plus");
		// Free credits play a rewarded video and add 100, which the title then shows as #100.
		Click ("FreeCredits");
		Assert.Contains ("Ad: rewardedVideo", output.ToString ());
		Assert.Equal (100, (int)Data.currentMoney);
		Assert.Contains ("text CreditsInfo: #100", Screen);
	}

	[Fact]
	public void ProgressComesBackAfterARestart ()
	{
		Click ("Options", 1.5f);
		Click ("SoundOnOff");
		Click ("MusicVolUp");
		Click ("Language");
		Click ("OptionsBack", 3f);
		Click ("StartEndless", 0.1f);
		for (int i = 0; i < 30; i++) {
			host.Tap ();
		}
		LoseToGameOver ();
		Click ("Menu", 3f);
		GetFreeCredits (2);
		Click ("Heroes");
		Click ("HeroBox2");
		// These values are taken after the hero purchase so each can be compared once the game
		// restarts.
		int best = Data.currentBest, money = Data.currentMoney, exp = Data.currentExpPoints;

		// The language is set back to 0 before the restart, so reading 1 afterwards shows it was
		// loaded from the save.
		RaldaraLanguageEngine.currentLanguage = 0;
		Restart ();
		Assert.Equal (best, Data.LoadBest ());
		Assert.Equal (money, (int)Data.currentMoney);
		Assert.Equal (exp, (int)Data.currentExpPoints);
		Assert.True (Game.heroesEngine.heroesArray [1].isUnlocked);
		Assert.Equal ("Player1", Player.name);
		Assert.False (Data.isSoundOn);
		// One step up in the options saved a music level of 60, which comes back as volume 0.6.
		Assert.Equal (0.6f, Game.audioEngine.musicAudioSource.volume, 3);
		Assert.Equal (1, RaldaraLanguageEngine.currentLanguage);
		Assert.Contains ("text StartEndlessInfo: -" + best + "-", Screen);
		Assert.Contains ("text StartEndlessCaptionDown: BEZ KONCA", Screen);
	}

	[Fact]
	public void DemoModeTakesEachEnemysColourAndSavesNoBest ()
	{
		// In demo mode the game plays by itself, taking each enemy's colour. Within 20 s at least
		// 4 enemies are collected and the state is still DemoMode.
		Click ("Demo");
		Assert.Equal (RaldaraGameState.DemoMode, Game.currentGameState);
		host.Wait (20f);
		Assert.True (Data.currentCollectedEnemies >= 4);
		Assert.Equal (RaldaraGameState.DemoMode, Game.currentGameState);

		// back from the pause menu the demo run plays on as a run, whose game over saves no best
		Click ("PauseButton");
		Click ("PauseBack", 1.5f);
		for (int i = 0; i < 3; i++) {
			host.Tap ();
		}
		LoseToGameOver ();
		// The best score stays 0 because this game over ends the demo's run.
		Assert.Equal (0, Data.LoadBest ());

		// a run after the demo saves its best again
		Click ("Restart", 0.1f);
		for (int i = 0; i < 3; i++) {
			host.Tap ();
		}
		LoseToGameOver ();
		Assert.True (Data.LoadBest () >= 3);
	}

	[Fact]
	public void AnalyticsEventsCarryTheirParameters ()
	{
		GetFreeCredits (1);
		Click ("Heroes");
		Click ("HeroBox2");
		Click ("HeroesRight");
		Click ("HeroBox1");
		host.Execute ("focus");
		string log = output.ToString ();
		// heroValue is the price paid: 100 for a bought hero and 0 for one unlocked on Facebook.
		// The heroes are named H 1 and H 4 by their array index.
		Assert.Contains ("Analytics: showMoneyMenu {showMoneyMenu=True}", log);
		Assert.Contains ("Analytics: unlockHero {heroName=H 1, heroValue=100}", log);
		Assert.Contains ("Analytics: facebookHeroUnlock {heroName=H 4, heroValue=0}", log);
	}

	[Fact]
	public void AdsDemoScriptStartsTheSdkAndHandlesRewardedVideoEvents ()
	{
		// The SDK start line is already logged when the game starts, before the test does
		// anything.
		Assert.Contains ("GoogleMobileAds: SDK started, app id YOUR_ADMOB_APP_ID", output.ToString ());
		// Loading a rewarded video fires its loaded handler within 0.1 s of game time.
		GoogleMobileAds.Api.RewardBasedVideoAd.Instance.LoadAd (new GoogleMobileAds.Api.AdRequest.Builder ().Build (), "test");
		host.Wait (0.1f);
		Assert.Contains ("HandleRewardBasedVideoLoaded event received", output.ToString ());
	}

	[Fact]
	public void MoverBouncesBetweenHalfAndThree ()
	{
		Transform mover = GameObject.Find ("Mover").transform;
		float low = 10f, high = -10f;
		// Over 600 frames, the Mover's lowest and highest heights must come within 0.05 of 0.5 and
		// of 3.
		for (int i = 0; i < 600; i++) {
			host.Frame ();
			low = Mathf.Min (low, mover.position.y);
			high = Mathf.Max (high, mover.position.y);
		}
		Assert.InRange (low, 0.45f, 0.55f);
		Assert.InRange (high, 2.95f, 3.05f);
	}
}
