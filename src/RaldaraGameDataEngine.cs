/*
 * Keeps the player's score, money, level and experience in ObscuredInt fields and saves them to
 * ObscuredPrefs under short keys, together with options, completed missions, unlocked heroes, the
 * selected hero, the ads flag, volumes, language and achievement dates. Level progress comes from
 * one threshold formula. The end-of-run methods add score to experience and return how far the
 * progress bar should move, counting each whole level as 100 percent. Missions and heroes are
 * saved as 'A'-joined ID lists built from arrays reached through
 * RaldaraGameManager.refToGameManager, and they are parsed back on load. Loading therefore needs
 * those arrays to be populated first.
 */
using UnityEngine;

using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class RaldaraGameDataEngine : MonoBehaviour
{
  /// <summary>
  /// Score of the current run. Money and experience rewards are derived from it.
  /// </summary>
  public ObscuredInt currentScore = 0;
  public ObscuredInt currentBest = 0;
  public ObscuredInt currentCollectedEnemies = 0;

  public ObscuredInt currentMoney = 0;
  public ObscuredInt currentLevel = 1;
  public ObscuredInt currentExpPoints = 0;

  /// <summary>
  /// Experience threshold of level 1, and also the scale of every later threshold's growth term.
  /// </summary>
  public ObscuredInt nextLevelPoints = 150;
  /// <summary>
  /// Growth factor raised to the level number in CaluculateExpForLevel, so thresholds grow slightly
  /// faster than linearly.
  /// </summary>
  private float nextLeveLMod = 1.1f;

  /// <summary>
  /// Storage keys. Renaming one makes HasKey miss data saved under the old key, so that value falls
  /// back to its default.
  /// </summary>
  private string keyIsMusicOn = "imo";
  private string keyIsSoundOn = "iso";
  private string keyBestScore = "kbs";
  private string keyCurrnetMoney = "kcm";
  private string keyCurrentLevel = "kcr";
  private string keyCurrentExpPoints = "kep";
  private string keyForUnlockedMissions = "kum";
  private string keyForUnlockedHeroes = "kuh";
  private string keyForSelectedHero = "ksh";
  private string keyForRemoveAds = "kra";
  private string keyForMusicVolume = "kmv";
  private string keyForSoundVolume = "ksv";
  private string keyForLanguage = "kla";
  private string keyForAchievements = "kfa";

  [Header("Music and sound")]
  public bool isMusicOn = true;
  public bool isSoundOn = true;

  /// <summary>
  /// Scratch text rebuilt from scratch by each Create method right before it is stored.
  /// </summary>
  private string missionsString = string.Empty;
  private string heroesString = string.Empty;
  private string achievementsString = string.Empty;

  #region Text
  private void TextLevelsExp()
  {
    int maxNumLevel = 20;
    int newNum = 0;
    for (int i = 0; i < maxNumLevel; i++) {
      newNum = i + 1;
      Debug.Log("level " + newNum + " experience " + CaluculateExpForLevel(newNum).ToString());
    }
  }
  #endregion

  #region Loading and saving
  private void ClearGameData()
  {
    ObscuredPrefs.DeleteAll();
  }

  public int CalculateExpForCurrentLevel()
  {
    return CaluculateExpForLevel(currentLevel);
  }

  /// <summary>
  /// Returns the total experience needed to leave levelNum: base plus (level-1)·1.1^level·base,
  /// rounded with Mathf.Round (ties go to even). Level 1 gives 150, level 2 gives
  /// 150+1.21·150=331.5→332, level 3 gives 150+2·1.331·150=549.3→549.
  /// </summary>
  public int CaluculateExpForLevel(int levelNum)
  {
    return (int)Mathf.Round(nextLevelPoints + (levelNum - 1) * Mathf.Pow(nextLeveLMod, levelNum) * nextLevelPoints);
  }

  /// <summary>
  /// Progress through the current level is measured between the previous level's threshold (0 on
  /// level 1) and the current one. For example, level 2 with 240 exp gives
  /// 100·(240-150)/(332-150)≈49.
  /// </summary>
  public int GetCurrentLevelPercent()
  {
    int tmpFromExpPoints = 0;
    if (currentLevel > 1)
    {
      tmpFromExpPoints = CaluculateExpForLevel(currentLevel - 1); 
    }
    int tmpToExpPoints = CaluculateExpForLevel(currentLevel);
    return (int)Mathf.Round(100.0f * (currentExpPoints - tmpFromExpPoints) / (tmpToExpPoints - tmpFromExpPoints));
  }

  // Use this for initialization
  void Start()
  {

  }

  #endregion
  #region Score and level
  public int GetCurrentPlayerLevel()
  {
    return currentLevel;
  }
  #endregion
  #region Audio
  public void ChangeMusicOnOff()
  {
    isMusicOn = !isMusicOn;
    OnSoundOptionsChange();
  }

  public void ChangeSoundOnOff()
  {
    isSoundOn = !isSoundOn;
    OnSoundOptionsChange();
  }

  /// <summary>
  /// The audio engine reapplies the flags first, then both flags are persisted, so a toggle
  /// survives a restart.
  /// </summary>
  public void OnSoundOptionsChange()
  {
    RaldaraGameManager.refToGameManager.audioEngine.OnSoundOptionsChange();
    SaveGameOptions();
  }

  public void SaveGameOptions()
  {
    ObscuredPrefs.SetBool(keyIsMusicOn, isMusicOn);
    ObscuredPrefs.SetBool(keyIsSoundOn, isSoundOn);
    ObscuredPrefs.Save();
  }

  /// <summary>
  /// The language is restored before the audio flags. Each flag is overwritten only if a value was
  /// stored, so first-run defaults stay. Volumes are applied last, after OnSoundOptionsChange.
  /// </summary>
  public void LoadGameOptions()
  {
    RaldaraLanguageEngine.currentLanguage = LoadCurrentLanguage();
    if (ObscuredPrefs.HasKey(keyIsMusicOn))
    {
      isMusicOn = ObscuredPrefs.GetBool(keyIsMusicOn);
    }
    if (ObscuredPrefs.HasKey(keyIsSoundOn))
    {
      isSoundOn = ObscuredPrefs.GetBool(keyIsSoundOn);
    }
    RaldaraGameManager.refToGameManager.audioEngine.OnSoundOptionsChange();
    LoadVolumeValues();
  }

  /// <summary>
  /// Stores the given value as is, without comparing it to the saved best.
  /// </summary>
  public void SaveBest(int tmpBestScore)
  {
    ObscuredPrefs.SetInt(keyBestScore, tmpBestScore);
    ObscuredPrefs.Save();
  }

  public int LoadBest()
  {
    return ObscuredPrefs.GetInt(keyBestScore);
  }

  /// <summary>
  /// Persists experience, level and money after they have been updated. The run score itself is not
  /// stored here.
  /// </summary>
  public void SaveGameDataOnGameOver()
  {
    ObscuredPrefs.SetInt(keyCurrentExpPoints, currentExpPoints);
    ObscuredPrefs.SetInt(keyCurrentLevel, currentLevel);
    ObscuredPrefs.SetInt(keyCurrnetMoney, currentMoney);
    ObscuredPrefs.Save();
  }

  public void SaveCurrentMoney()
  {
    ObscuredPrefs.SetInt(keyCurrnetMoney, currentMoney);
    ObscuredPrefs.Save();
  }

  /// <summary>
  /// Each value is replaced only when its key exists, so a fresh install keeps the field defaults.
  /// Saved heroes are unlocked before the saved selection is applied. Achievements check their own
  /// key inside LoadSavedAchievements.
  /// </summary>
  public void LoadGameData()
  {
    if (ObscuredPrefs.HasKey(keyCurrentExpPoints))
    {
      currentExpPoints = ObscuredPrefs.GetInt(keyCurrentExpPoints);
    }
    if (ObscuredPrefs.HasKey(keyCurrentLevel))
    {
      currentLevel = ObscuredPrefs.GetInt(keyCurrentLevel);
    }
    if (ObscuredPrefs.HasKey(keyCurrnetMoney))
    {
      currentMoney = ObscuredPrefs.GetInt(keyCurrnetMoney);
    }
    if (ObscuredPrefs.HasKey(keyForUnlockedMissions))
    {
      LoadMissionsData();
    }
    if (ObscuredPrefs.HasKey(keyForUnlockedHeroes))
    {
      LoadHeroesData();
    }
    if (ObscuredPrefs.HasKey(keyForSelectedHero))
    {
      LoadSelectedHeroIDAndSelectHero();
    }
    LoadSavedAchievements();
  }

  /// <summary>
  /// Converts a tenth of the score to money with Mathf.RoundToInt, which rounds ties to even: 325
  /// gives 32.5, which becomes 32.
  /// </summary>
  public int CalculateMoneyChange()
  {
    int moneyToAdd = Mathf.RoundToInt(currentScore / 10.0f);
    return moneyToAdd;
  }

  /// <summary>
  /// Same as CalculateMoneyChange, but the score is scaled first: score 325 with multiplier 2 gives
  /// 650/10 = 65.
  /// </summary>
  public int CalculateMoneyChangeOnMissionSuccess(int moneyMultipler)
  {
    int moneyToAdd = Mathf.RoundToInt(currentScore * moneyMultipler / 10.0f);
    return moneyToAdd;
  }

  /// <summary>
  /// Adds the reward to the balance and returns the new total. Nothing is saved here;
  /// SaveGameDataOnGameOver or SaveCurrentMoney must follow.
  /// </summary>
  public int AddMoneyFromScoreOnGameOver()
  {
    int moneyToAdd = CalculateMoneyChange();
    currentMoney += moneyToAdd;
    return currentMoney;
  }

  public int AddMoneyFromScoreOnMissionSuccess(int moneyMultipler)
  {
    int moneyToAdd = CalculateMoneyChangeOnMissionSuccess(moneyMultipler);
    currentMoney += moneyToAdd;
    return currentMoney;
  }

  /// <summary>
  /// Works like CalculatePercentChangeFromEndlessScoreChange, except the experience gained is score
  /// times moneyMultipler. It also commits the new experience and level, so calling it twice awards
  /// the gain twice.
  /// </summary>
  public int CalculatePercentChangeOnMissionSuccess(int moneyMultipler)
  {
    int currLevel = currentLevel;
    int currPercent = GetCurrentLevelPercent();

    int newExpPoints = currentExpPoints + currentScore * moneyMultipler;
    int newCalculatedLevel = GetLevelForExperience(newExpPoints);
    int levelsDifference = newCalculatedLevel - currLevel;

    int tmpToExpPoints = CaluculateExpForLevel(newCalculatedLevel);
    int tmpFromExpPoints = 0;
    if (newCalculatedLevel > 1)
    {
      tmpFromExpPoints = CaluculateExpForLevel(newCalculatedLevel - 1);
    }
    int newPercent = (int)Mathf.Round(100.0f * (newExpPoints - tmpFromExpPoints) / (tmpToExpPoints - tmpFromExpPoints)) + 100 * levelsDifference;
    int percentDifference = newPercent - currPercent;

    currentExpPoints = newExpPoints;
    currentLevel = newCalculatedLevel;

    return percentDifference;
  }

  /// <summary>
  /// Adds the score to experience, finds the resulting level, and returns the bar movement in
  /// percent. Worked case: level 1 at 75 exp (50%) with score 325 gives 400 exp. That reaches level
  /// 3 (thresholds 150 and 332 are passed), where 100·(400-332)/(549-332)≈31, plus 200 for two
  /// levels, which is 231. The method returns 181 and updates the fields without saving.
  /// </summary>
  public int CalculatePercentChangeFromEndlessScoreChange()
  {
    int currLevel = currentLevel;
    int currPercent = GetCurrentLevelPercent();
    int newExpPoints = currentExpPoints + currentScore;
    int newCalculatedLevel = GetLevelForExperience(newExpPoints);
    int levelsDifference = newCalculatedLevel - currLevel;
    int tmpToExpPoints = CaluculateExpForLevel(newCalculatedLevel);
    int tmpFromExpPoints = 0;
    if (newCalculatedLevel > 1)
    {
      tmpFromExpPoints = CaluculateExpForLevel(newCalculatedLevel - 1);
    }
    int newPercent = (int)Mathf.Round(100.0f * (newExpPoints - tmpFromExpPoints) / (tmpToExpPoints - tmpFromExpPoints)) + 100 * levelsDifference;
    int percentDifference = newPercent - currPercent;
    currentExpPoints = newExpPoints;
    currentLevel = newCalculatedLevel;
    return percentDifference;
  }

  /// <summary>
  /// Walks upward from the current level while the threshold is reached. At 400 exp from level 1:
  /// 150≤400 moves to 2, 332≤400 moves to 3, and 549&gt;400 stops, so it returns 3. It never
  /// returns a level below currentLevel.
  /// </summary>
  private int GetLevelForExperience(int testExpPoints)
  {
    int testLevel = currentLevel;
    while (CaluculateExpForLevel(testLevel) <= testExpPoints)
    {
      testLevel++;
    }
    return testLevel;
  }

  /// <summary>
  /// Only the first completion writes to storage; repeated completions of the same mission cost
  /// nothing.
  /// </summary>
  public void CompleteMissionAndSaveData(RaldaraMissionEngine missionEngineToChange)
  {
    if (!missionEngineToChange.wasCompleted)
    {
      missionEngineToChange.wasCompleted = true;
      SaveMissionsData();
    }
  }

  public void SaveMissionsData()
  {
    CreateMissionsString();
    ObscuredPrefs.SetString(keyForUnlockedMissions, missionsString);
    ObscuredPrefs.Save();
  }

  public void SaveHeroesData()
  {
    CreateHeroesString();
    ObscuredPrefs.SetString(keyForUnlockedHeroes, heroesString);
    ObscuredPrefs.Save();
  }

  public void SaveSelectedHeroID(int selectedHeroID)
  {
    ObscuredPrefs.SetInt(keyForSelectedHero, selectedHeroID);
    ObscuredPrefs.Save();
  }

  public void LoadSelectedHeroIDAndSelectHero()
  {
    int loadedHeroID = ObscuredPrefs.GetInt(keyForSelectedHero);
    RaldaraGameManager.refToGameManager.heroesEngine.SelectNewHero(loadedHeroID);
  }

  public void LoadHeroesData()
  {
    string loadedHeroesString = ObscuredPrefs.GetString(keyForUnlockedHeroes);
    if (loadedHeroesString != string.Empty)
    {
      UnlockHeroesFromLoadedString(loadedHeroesString);
    }
  }

  /// <summary>
  /// Splits text such as "3A7A12" into IDs and unlocks each one. IDs of 0 are skipped, and a
  /// non-numeric piece makes int.Parse throw. Loading only sets unlock flags and never clears them.
  /// </summary>
  private void UnlockHeroesFromLoadedString(string loadedString)
  {
    string[] arrayIDStrings = loadedString.Split('A');
    int currentID = 0;
    for (int i = 0; i < arrayIDStrings.Length; i++)
    {
      currentID = int.Parse(arrayIDStrings[i]);
      if (currentID != 0)
      {
        UnlockHero(currentID);
      }
    }
  }

  /// <summary>
  /// Unlocks the first hero whose heroID matches. An ID with no matching hero is ignored.
  /// </summary>
  private void UnlockHero(int tmpHeroID)
  {
    for (int i = 0; i < RaldaraGameManager.refToGameManager.heroesEngine.heroesArray.Length; i++)
    {
      if (RaldaraGameManager.refToGameManager.heroesEngine.heroesArray[i].heroID == tmpHeroID)
      {
        RaldaraGameManager.refToGameManager.heroesEngine.heroesArray[i].isUnlocked = true;
        return;
      }
    }
  }
  public void LoadMissionsData()
  {
    string loadedMissionsString = ObscuredPrefs.GetString(keyForUnlockedMissions);
    if (loadedMissionsString != string.Empty)
    {
      UnlockMissionsFromLoadedString(loadedMissionsString);
    }
  }

  /// <summary>
  /// Same 'A'-separated format as the hero list. Each nonzero ID marks a mission completed.
  /// </summary>
  private void UnlockMissionsFromLoadedString(string loadedString)
  {
    string[] arrayIDStrings = loadedString.Split('A');
    int currentID = 0;
    for (int i = 0; i < arrayIDStrings.Length; i++)
    {
      currentID = int.Parse(arrayIDStrings[i]);
      if (currentID != 0)
      {
        FindFirstMissionWithIDAndSetWasCompleted(currentID);
      }
    }
  }

  /// <summary>
  /// Scans every mission package in every mission box and stops at the first mission with the ID,
  /// so duplicate IDs elsewhere stay untouched.
  /// </summary>
  private void FindFirstMissionWithIDAndSetWasCompleted(int tmpID)
  {
    for (int i = 0; i < RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray.Length; i++)
    {
      for (int j = 0; j < RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].missionPackage.missionsArray.Length; j++)
      {
        if (RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].missionPackage.missionsArray[j].missionID == tmpID)
        {
          RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].missionPackage.missionsArray[j].wasCompleted = true;
          return;
        }
      }
    }
  }

  /// <summary>
  /// Collects the IDs of completed missions in box, then package, order. The separator is added
  /// only between entries, so completed IDs 3 and 7 give "3A7", and no completed missions give an
  /// empty string.
  /// </summary>
  private void CreateMissionsString()
  {
    missionsString = string.Empty;
    for (int i = 0; i < RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray.Length; i++)
    {
      for (int j = 0; j < RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].missionPackage.missionsArray.Length; j++)
      {
        if (RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].missionPackage.missionsArray[j].wasCompleted)
        {
          if (missionsString != string.Empty)
          {
            missionsString += 'A';
          }
          missionsString += RaldaraGameManager.refToGameManager.guiMissionsMenu.missionBoxesArray[i].missionPackage.missionsArray[j].missionID;
        }
      }
    }
  }

  /// <summary>
  /// Builds the same 'A'-joined list from the heroID values of unlocked heroes.
  /// </summary>
  private void CreateHeroesString()
  {
    heroesString = string.Empty;
    for (int i = 0; i < RaldaraGameManager.refToGameManager.heroesEngine.heroesArray.Length; i++)
    {
      if (RaldaraGameManager.refToGameManager.heroesEngine.heroesArray[i].isUnlocked)
      {
        if (heroesString != string.Empty)
        {
          heroesString += 'A';
        }
        heroesString += RaldaraGameManager.refToGameManager.heroesEngine.heroesArray[i].heroID;
      }
    }
  }

  #endregion

  #region Heroes

  /// <summary>
  /// Returns price minus balance, computed before any deduction. A value of zero or less means the
  /// purchase went through: price 100 with 120 money returns -20 and leaves 20 money. Only money
  /// changes; the hero's isUnlocked flag is left untouched here.
  /// </summary>
  public int TryToUnlockHero(RaldaraHero heroToUnlockData)
  {
    int currentPriceDifference = heroToUnlockData.heroPrice - currentMoney;
    if (heroToUnlockData.heroPrice <= currentMoney)
    {
      currentMoney -= heroToUnlockData.heroPrice;
      SaveCurrentMoney();
    }
    return currentPriceDifference;
  }

  /// <summary>
  /// Uses the same contract as TryToUnlockHero for an arbitrary amount. A positive result is the
  /// shortfall, and in that case the balance is unchanged.
  /// </summary>
  public int TryToSpendMoney(int moneyToSpend)
  {
    int currentPriceDifference = moneyToSpend - currentMoney;
    if (moneyToSpend <= currentMoney)
    {
      currentMoney -= moneyToSpend;
      SaveCurrentMoney();
    }
    return currentPriceDifference;
  }

  public void AddMoney(int moneyToAdd)
  {
    currentMoney += moneyToAdd;
    SaveCurrentMoney();
  }

  #endregion

  #region Remove ads
  public void TurnOffAdsInGame()
  {
    ObscuredPrefs.SetBool(keyForRemoveAds, true);
    ObscuredPrefs.Save();
  }

  /// <summary>
  /// Returns false when the flag was never stored.
  /// </summary>
  public bool WhereAdsRemoved()
  {
    bool result = false;
    if (ObscuredPrefs.HasKey(keyForRemoveAds))
    {
      result = ObscuredPrefs.GetBool(keyForRemoveAds);
    }
    return result;
  }
  #endregion

  #region Options

  /// <summary>
  /// Applies the volumes to the audio engine first, then persists them.
  /// </summary>
  public void ChangeMusicAndSoundVolume(int newMusicVol, int newSoundVol)
  {
    RaldaraGameManager.refToGameManager.audioEngine.OnChangeMusicAndSoundVolume(newMusicVol, newSoundVol);
    SaveVolumeValues(newMusicVol, newSoundVol);
  }

  private void SaveVolumeValues(int newMusicVol, int newSoundVol)
  {
    ObscuredPrefs.SetInt(keyForMusicVolume, newMusicVol);
    ObscuredPrefs.SetInt(keyForSoundVolume, newSoundVol);
    ObscuredPrefs.Save();
  }

  /// <summary>
  /// Restores the volumes only when both keys exist, so a half-saved pair is ignored.
  /// </summary>
  private void LoadVolumeValues()
  {
    if (ObscuredPrefs.HasKey(keyForMusicVolume) && ObscuredPrefs.HasKey(keyForSoundVolume))
    {
      int musicVol = ObscuredPrefs.GetInt(keyForMusicVolume);
      int soundVol = ObscuredPrefs.GetInt(keyForSoundVolume);
      RaldaraGameManager.refToGameManager.audioEngine.OnChangeMusicAndSoundVolume(musicVol, soundVol);
    }
  }

  /// <summary>
  /// Without a saved value, reports the music source's current volume on a 0–100 scale, rounded up:
  /// 0.333 gives 34.
  /// </summary>
  public int GetSavedMusicVolume()
  {
    int returnInt = 0;
    if (ObscuredPrefs.HasKey(keyForMusicVolume))
    {
      returnInt = ObscuredPrefs.GetInt(keyForMusicVolume);
    }
    else
    {
      returnInt = (int)Mathf.Ceil(100 * RaldaraGameManager.refToGameManager.audioEngine.musicAudioSource.volume);
    }
    return returnInt;
  }

  public int GetSavedSoundVolume()
  {
    int returnInt = 0;
    if (ObscuredPrefs.HasKey(keyForSoundVolume))
    {
      returnInt = ObscuredPrefs.GetInt(keyForSoundVolume);
    }
    else
    {
      returnInt = (int)Mathf.Ceil(100 * RaldaraGameManager.refToGameManager.audioEngine.sfxAudioSource.volume);
    }
    return returnInt;
  }
  #endregion

  #region Languages
  public void SaveCurrentLanguage()
  {
    ObscuredPrefs.SetInt(keyForLanguage, RaldaraLanguageEngine.currentLanguage);
    ObscuredPrefs.Save();
  }
  /// <summary>
  /// Falls back to the language already set in RaldaraLanguageEngine, so LoadGameOptions leaves it
  /// unchanged when nothing is saved.
  /// </summary>
  public int LoadCurrentLanguage()
  {
    int currentLanguage = 0;
    if (ObscuredPrefs.HasKey(keyForLanguage))
    {
      currentLanguage = ObscuredPrefs.GetInt(keyForLanguage);
    }
    else
    {
      currentLanguage = RaldaraLanguageEngine.currentLanguage;
    }

    return currentLanguage;
  }
  #endregion
  #region Achievements
  public void SaveAchievements()
  {
    CreateAchievementsString();
    ObscuredPrefs.SetString(keyForAchievements, achievementsString);
    ObscuredPrefs.Save();
  }

  /// <summary>
  /// Writes each trophy's unlockedDate in array order, joined with 'A'.
  /// </summary>
  private void CreateAchievementsString()
  {
    achievementsString = string.Empty;
    for (int i = 0; i < RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray.Length; i++)
    {
      if (achievementsString != string.Empty)
      {
        achievementsString += 'A';
      }
      achievementsString += RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray[i].unlockedDate;
    }
  }

  /// <summary>
  /// The piece at split position i goes to trophy i, and extra pieces beyond the array are dropped.
  /// A non-empty piece sets isUnlocked, while an empty one leaves the flag as it was.
  /// </summary>
  private void LoadSavedAchievements()
  {
    if (!ObscuredPrefs.HasKey(keyForAchievements))
    {
      return;
    }

    achievementsString = ObscuredPrefs.GetString(keyForAchievements);

    string[] arrayIDStrings = achievementsString.Split('A');

    for (int i = 0; i < arrayIDStrings.Length; i++)
    {
      if (i < RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray.Length)
      {
        RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray[i].unlockedDate = arrayIDStrings[i];
        if (arrayIDStrings[i] != string.Empty)
        {
          RaldaraGameManager.refToGameManager.trophiesEngine.trophiesArray[i].isUnlocked = true;
        }
      }
    }
  }
  #endregion
}
