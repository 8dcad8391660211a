/*
 * Tests the game's core rules through the shared Data, Game and Player state that GameTest
 * supplies. Some tests call the rule methods directly. Others drive the UI with Click and
 * host.Wait, then read the Screen text, the captured output log and ObscuredPrefs. Each test
 * assumes it starts from fresh state. Restart reloads that state from the saved prefs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void LevelCurveAndPercentChangeAcrossALevelUp ()
	{
		Assert.Equal (150, Data.CaluculateExpForLevel (1));
		Assert.Equal (332, Data.CaluculateExpForLevel (2));
		Assert.Equal (549, Data.CaluculateExpForLevel (3));
		Data.currentScore = 400;
		// If the level costs are cumulative totals, 400 exp lies 68 of the 217 points between 332
		// and 549. That gives the asserted 31 percent. The change of 231 is then two full levels
		// plus those 31.
		Assert.Equal (231, Data.CalculatePercentChangeFromEndlessScoreChange ());
		Assert.Equal (3, (int)Data.currentLevel);
		Assert.Equal (31, Data.GetCurrentLevelPercent ());
		// the mission reward multiplies the score before it counts: 10 * 3 = 30 more
		Data.currentScore = 10;
		// The exp becomes 400 + 30 = 430, which is 98 of 217 into level 3, or 45 percent. The
		// change is 45 - 31 = 14.
		Assert.Equal (14, Data.CalculatePercentChangeOnMissionSuccess (3));
		Assert.Equal (430, (int)Data.currentExpPoints);
	}

	[Fact]
	public void CreditsFromScoreAndFromAMissionBonus ()
	{
		Data.currentScore = 127;
		// These numbers fit rounding to the nearest credit: 127 / 10 = 12.7 rounds to 13, and 127
		// * 3 / 10 = 38.1 rounds to 38.
		Assert.Equal (13, Data.CalculateMoneyChange ());
		Assert.Equal (38, Data.CalculateMoneyChangeOnMissionSuccess (3));
		Assert.Equal (13, Data.AddMoneyFromScoreOnGameOver ());
		// The Add methods return the new balance, not the amount added. Money starts at 0, so 13
		// from game over plus 38 from the mission gives 51.
		Assert.Equal (51, Data.AddMoneyFromScoreOnMissionSuccess (3));
	}

	[Fact]
	public void SpendingWithAShortfallSpendsNothing ()
	{
		Data.AddMoney (80);
		// A failed spend returns the shortfall (100 - 80 = 20) and leaves the balance untouched.
		Assert.Equal (20, Data.TryToSpendMoney (100));
		Assert.Equal (80, (int)Data.currentMoney);
		// Unlocking a hero follows the same rule and reports the same 20 short of the 80 held.
		Assert.Equal (20, Data.TryToUnlockHero (Game.heroesEngine.heroesArray [1]));
		Assert.Equal (80, (int)Data.currentMoney);
		Assert.Equal (0, Data.TryToSpendMoney (80));
		Assert.Equal (0, (int)Data.currentMoney);
		// Spending the whole balance returns 0 and also writes the zero balance to prefs.
		Assert.Equal (0, ObscuredPrefs.GetInt ("kcm"));
	}

	[Fact]
	public void SavedHeroesMissionsAndTrophyDatesAreReadBack ()
	{
		Game.heroesEngine.heroesArray [3].isUnlocked = true;
		Game.heroesEngine.heroesArray [7].isUnlocked = true;
		Data.SaveHeroesData ();
		// The saved string changes once heroes 3 and 7 are unlocked. The asserts after Restart
		// show that it restores exactly those flags.
		Assert.Equal ("0A3A7", ObscuredPrefs.GetString ("kuh"));
		Data.CompleteMissionAndSaveData (Game.guiMissionsMenu.missionBoxesArray [1].missionPackage.missionsArray [1]);
		Data.CompleteMissionAndSaveData (Game.guiMissionsMenu.missionBoxesArray [0].missionPackage.missionsArray [0]);
		Assert.Equal ("1A10", ObscuredPrefs.GetString ("kum"));
		// A score of 100 unlocks trophy 0 and, as the read-back shows, trophy 3 in the same call,
		// so both carry one date.
		Game.trophiesEngine.CheckEndlessScoreTrophiesProgress (100);
		string date = Game.trophiesEngine.trophiesArray [0].unlockedDate;

		Restart ();
		Assert.True (Game.heroesEngine.heroesArray [3].isUnlocked);
		Assert.True (Game.heroesEngine.heroesArray [7].isUnlocked);
		Assert.False (Game.heroesEngine.heroesArray [4].isUnlocked);
		Assert.True (Game.guiMissionsMenu.missionBoxesArray [1].missionPackage.missionsArray [1].wasCompleted);
		Assert.False (Game.guiMissionsMenu.missionBoxesArray [0].missionPackage.missionsArray [1].wasCompleted);
		// After Restart the two completed missions are counted on the start screen.
		Assert.Contains ("text StartMissionsInfo: -2/20-", Screen);
		Assert.Equal (date, Game.trophiesEngine.trophiesArray [3].unlockedDate);
		Assert.True (Game.trophiesEngine.trophiesArray [3].isUnlocked);
		Assert.False (Game.trophiesEngine.trophiesArray [6].isUnlocked);
		// A locked trophy reads back with an empty date.
		Assert.Equal ("", Game.trophiesEngine.trophiesArray [6].unlockedDate);
	}

	[Fact]
	public void ModWindowsStartInclusiveEndExclusiveAndZeroIsOpen ()
	{
		RaldaraMissionMod mod = Game.endlessMissionEngine.missionModAray [0];
		RaldaraMissionMod openMod = Game.endlessMissionEngine.missionModAray [2];
		RaldaraMissionEnemySpawnMod spawnMod = Game.endlessMissionEngine.missionEnemySpawnModArray [0];
		// Mod 0 spans scores 30 to 60. The checks below cover both edges: 29 is off, 30 is on, 59
		// is on and 60 is off.
		Assert.Equal (30, mod.modStartScore);
		Assert.Equal (60, mod.modEndScore);
		Data.currentScore = 29;
		Assert.False (mod.IsModEnabled ());
		Data.currentScore = 30;
		Assert.True (mod.IsModEnabled ());
		Data.currentScore = 59;
		Assert.True (mod.IsModEnabled ());
		Assert.Same (mod, Game.endlessMissionEngine.GetCurrentMissionMod ());
		Data.currentScore = 60;
		Assert.False (mod.IsModEnabled ());
		Data.currentScore = 5000;
		Assert.True (openMod.IsModEnabled ());
		// Mod 2 is still enabled at 5000, far past every other window, and the engine returns it
		// as the current mod.
		Assert.Same (openMod, Game.endlessMissionEngine.GetCurrentMissionMod ());
		Data.currentScore = 19;
		Assert.False (spawnMod.IsModEnabled ());
		// When no spawn mod covers the score, the engine returns null rather than a default mod.
		Assert.Null (Game.endlessMissionEngine.GetCurrentEnemySpawnMod ());
		Data.currentScore = 20;
		Assert.Same (spawnMod, Game.endlessMissionEngine.GetCurrentEnemySpawnMod ());
	}

	[Fact]
	public void EffectModsRunAtThirtyFramesAndRotationModsTurnTheHero ()
	{
		Click ("StartEndless", 0.1f);
		Data.currentScore = 30;
		host.Wait (0.5f);
		Assert.True (Player.rotatePlayer);
		// 45 degrees a second for half a second
		Assert.InRange (Player.transform.eulerAngles.z, 21f, 24f);
		Assert.Contains ("mesh Player0 (0.0, 0.0) #FF3333 turned", Screen);
		Data.currentScore = 60;
		host.Frame ();
		// Reaching score 60 lowers the target frame rate to 30 and turns on the dream camera
		// effect. Game over must restore both.
		Assert.Equal (30, UnityEngine.Application.targetFrameRate);
		Assert.True (Game.cameraEffectDream2.enabled);
		LoseToGameOver ();
		Assert.Equal (60, UnityEngine.Application.targetFrameRate);
		Assert.False (Game.cameraEffectDream2.enabled);
	}

	[Fact]
	public void TargetOnlyMissionsStopSpawningPastTheTarget ()
	{
		RaldaraMissionEngine mission = Game.guiMissionsMenu.missionBoxesArray [0].missionPackage.missionsArray [1];
		Assert.True (mission.spawnOnlyTargetAmountOfEnemies);
		Assert.Equal (4, mission.missionCollectTarget);
		Data.currentCollectedEnemies = 2;
		Assert.True (mission.CheckIfICanSpawnEnemyInCurrentMissionEngine ());
		Data.currentCollectedEnemies = 3;
		// With a target of 4, spawning is still allowed at 2 collected but stops at 3.
		Assert.False (mission.CheckIfICanSpawnEnemyInCurrentMissionEngine ());
		// Mission 0 is not limited to its target, so it can still spawn at the same count.
		Assert.True (Game.guiMissionsMenu.missionBoxesArray [0].missionPackage.missionsArray [0].CheckIfICanSpawnEnemyInCurrentMissionEngine ());
	}

	[Fact]
	public void ContinueCountdownTicksEachSecondAndEndsInGameOver ()
	{
		Click ("StartEndless", 0.1f);
		LoseRun ();
		host.Wait (4.1f);
		// The counter first shows 10 about four seconds after the loss. It then drops by one each
		// second, so nine more seconds reach 0.
		Assert.Contains ("text ContinueCounter: 10", Screen);
		host.Wait (1f);
		Assert.Contains ("text ContinueCounter: 9", Screen);
		host.Wait (9f);
		Assert.Contains ("text ContinueCounter: 0", Screen);
		Assert.Contains ("Sound: continueCountEnd", output.ToString ());
		host.Wait (1.5f);
		// The end sound plays at 0, and the game reaches GameOver within the next 1.5 seconds.
		Assert.Equal (RaldaraGameState.GameOver, Game.currentGameState);
	}

	[Fact]
	public void SkippedOrFailedRewardedAdsResumeTheCountdownAndGiveNothing ()
	{
		Click ("StartEndless", 0.1f);
		LoseRun ();
		host.Wait (3f);
		Advertisement.SetResultForTests (ShowResult.Skipped);
		Click ("ContinueWatchAd", 2f);
		// A skipped ad leaves the game waiting for the continue choice, with the button shown
		// again and the counter back at 10.
		Assert.Equal (RaldaraGameState.WaitForGameOver, Game.currentGameState);
		Assert.Contains ("button ContinueWatchAd", Screen);
		Assert.Contains ("text ContinueCounter: 10", Screen);
		Advertisement.SetResultForTests (ShowResult.Failed);
		Click ("ContinueWatchAd", 2f);
		Assert.Equal (RaldaraGameState.WaitForGameOver, Game.currentGameState);
		// A failed ad behaves like a skipped one but also logs an error.
		Assert.Contains ("Error: The ad failed to be shown.", output.ToString ());

		Click ("ContinueNo", 3f);
		Click ("Plus");
		Advertisement.SetResultForTests (ShowResult.Skipped);
		Click ("FreeCredits");
		// A skipped free-credits ad adds no money.
		Assert.Equal (0, (int)Data.currentMoney);
	}

	[Fact]
	public void InterstitialWaitsForItsTimeAndGameOverCount ()
	{
		Click ("StartEndless", 0.1f);
		LoseToGameOver ();
		// No interstitial plays at the first game over. It plays only after 120 seconds have
		// passed and another game over occurs.
		Assert.DoesNotContain ("Ad: video", output.ToString ());
		host.Wait (120f);
		Click ("Restart", 0.1f);
		LoseToGameOver ();
		Assert.Contains ("Ad: video", output.ToString ());
		int ads = output.ToString ().Split ("Ad: video").Length;
		Click ("Restart", 0.1f);
		LoseToGameOver ();
		// Splitting the log on the marker counts ads shown. An equal count proves that the
		// immediate third game over played no ad.
		Assert.Equal (ads, output.ToString ().Split ("Ad: video").Length);
	}

	[Fact]
	public void HeroPagesWrapBothWays ()
	{
		Click ("Heroes");
		Assert.Contains ("text HeroesPage: 1 / 3", Screen);
		Click ("HeroesLeft");
		// Going left from page 1 wraps to the last page. That page holds only one hero box, priced
		// 500.
		Assert.Contains ("text HeroesPage: 3 / 3", Screen);
		Assert.Contains ("text HeroBox1Price: #500", Screen);
		Assert.DoesNotContain ("button HeroBox2", Screen);
		Click ("HeroesRight");
		Assert.Contains ("text HeroesPage: 1 / 3", Screen);
	}

	[Fact]
	public void LanguageSwitchWrapsAndIsSaved ()
	{
		RaldaraLanguageEngine.ChangeLanguageToNext ();
		Assert.Equal (1, ObscuredPrefs.GetInt ("kla"));
		Assert.Equal ("ZACZNIJ", RaldaraLanguageEngine.lgStartEndless_Start [RaldaraLanguageEngine.currentLanguage]);
		RaldaraLanguageEngine.ChangeLanguageToNext ();
		// Two steps bring the language back to 0, and each step saves the new index.
		Assert.Equal (0, RaldaraLanguageEngine.currentLanguage);
		Assert.Equal (0, ObscuredPrefs.GetInt ("kla"));
	}

	[Fact]
	public void VolumesMoveInStepsOfTenWithinZeroToHundred ()
	{
		Click ("Options", 1.5f);
		for (int i = 0; i < 6; i++) {
			Click ("SoundVolDown", 0.1f);
		}
		// Six steps down clamp at 0, and the voice source follows the sound volume down to 0.
		Assert.Contains ("text SoundVol: 0", Screen);
		Assert.Equal (0, ObscuredPrefs.GetInt ("ksv"));
		Assert.Equal (0f, Game.audioEngine.voiceAudioSource.volume);
		for (int i = 0; i < 6; i++) {
			Click ("MusicVolUp", 0.1f);
		}
		// Six steps up clamp the music volume at 100.
		Assert.Contains ("text MusicVol: 100", Screen);
		Assert.Equal (100, ObscuredPrefs.GetInt ("kmv"));
		Click ("SoundVolUp", 0.1f);
		Assert.Equal (0.1f, Game.audioEngine.sfxAudioSource.volume, 3);
		// One step up from 0 sets the effects source to 0.1, while the voice source stays at 0.
		Assert.Equal (0f, Game.audioEngine.voiceAudioSource.volume);
	}

	[Fact]
	public void TrophiesUnlockOnlyAtTheirValue ()
	{
		RaldaraTrophiesEngine trophies = Game.trophiesEngine;
		trophies.CheckEndlessScoreTrophiesProgress (49);
		trophies.CheckUnlockedHeroesTrophiesProgress (4);
		trophies.CheckCompletedMissionsTrophiesProgress (9);
		// Each progress value one below its threshold (50, 5, 10) unlocks nothing and writes no
		// pref.
		Assert.Equal (0, trophies.GetNumOFUnlockedTrophies ());
		Assert.False (ObscuredPrefs.HasKey ("kfa"));
		trophies.CheckEndlessScoreTrophiesProgress (50);
		trophies.CheckUnlockedHeroesTrophiesProgress (5);
		trophies.CheckCompletedMissionsTrophiesProgress (10);
		Assert.Equal (3, trophies.GetNumOFUnlockedTrophies ());
		Assert.True (trophies.trophiesArray [0].isUnlocked && trophies.trophiesArray [1].isUnlocked && trophies.trophiesArray [2].isUnlocked);
		Assert.DoesNotContain ('A', trophies.trophiesArray [0].unlockedDate);
		// Each unlock is also reported to the social service, and the report is logged.
		Assert.Contains ("Social: achievement " + GPGSIds.achievement_02__friends + " reported: True", output.ToString ());
	}

	[Fact]
	public void RestoreReplaysOnlyWhatWasPaid ()
	{
		Click ("Options", 1.5f);
		Click ("RestorePurchases");
		// With nothing paid, a restore replays nothing and ads stay on.
		Assert.Contains ("Store: restore, 0 purchases", output.ToString ());
		Assert.True (Game.adsEnabledInGame);
		UnityEngine.Purchasing.StoreStandIn.MarkPaid ("raldara.removeads");
		Click ("RestorePurchases");
		Assert.False (Game.adsEnabledInGame);
		// Once the product is marked paid, a restore turns ads off and grants 500 credits.
		Assert.Equal (500, (int)Data.currentMoney);
	}
}
