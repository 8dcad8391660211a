/*
 * Holds every piece of user-facing text as a two-slot string array, with slot 0 for English and
 * slot 1 for Polish, and picks the slot through the shared static currentLanguage. Callers either
 * read an array directly and index it with currentLanguage, or pass a field name as a string key
 * to GetLanguageTextByKey; the key route covers mission titles and trophy texts, and the trophy
 * helpers build those keys from a numeric id. ChangeLanguageToNext cycles currentLanguage and asks
 * the game manager's data engine to save it, so the choice is global state shared by every screen.
 */
using UnityEngine;

/// <summary>
/// Everything here is static, so no instance is needed. Every array is public and writable, so a
/// change to one element is seen by all readers.
/// </summary>
public class RaldaraLanguageEngine
{
    // default language - english
    // 0 - english, 1 - polish
    static int numOfLanguages = 2;
    /// <summary>
    /// This is the index into every text array below, and its valid values are 0 to numOfLanguages
    /// - 1, that is 0 or 1. Any other value makes each array lookup throw IndexOutOfRangeException.
    /// numOfLanguages must equal the length of each array so that ChangeLanguageToNext reaches
    /// every slot and no more.
    /// </summary>
    public static int currentLanguage = 0;
    // ------- start menu ------
    public static string[] lgStartEndless_Start = new string[] {"START", "ZACZNIJ"};
    /// <summary>
    /// Each entry keeps the English text at index 0 and the Polish text at index 1. Adding a
    /// language means appending a third element to every array in this class and raising
    /// numOfLanguages at the same time.
    /// </summary>
    public static string[] lgStartEndless_Endless = new string[] {"ENDLESS", "BEZ KONCA"};
    public static string[] lgStartMissions_Start = new string[] {"START", "ZACZNIJ"};
    public static string[] lgStartMissions_Missions = new string[] {"MISSIONS", "MISJE"};
    /// <summary>
    /// The text is the same in both slots, but the array still needs two elements because lookups
    /// index it with currentLanguage.
    /// </summary>
    public static string[] lgLevel = new string[] {"LVL", "LVL"};
    public static string[] lgOptionsCaption = new string[] {"OPTIONS", "OPCJE"};
    /// <summary>
    /// On and off captions are separate arrays, so the caller picks which array to use from the
    /// current setting and then indexes it by language.
    /// </summary>
    public static string[] lgOptionsMusicOn = new string[] {"MUSIC ON", "MUZYKA TAK"};
    public static string[] lgOptionsMusicOff = new string[] {"MUSIC OFF", "MUZYKA NIE"};
    public static string[] lgOptionsSoundOn = new string[] {"SOUND ON", "DZWIEK TAK"};
    public static string[] lgOptionsSoundOff = new string[] {"SOUND OFF", "DZWIEK NIE"};
    public static string[] lgOptionsBack = new string[] {"BACK", "WROC"};
    public static string[] lgOptionsRestorePurchases = new string[] {"RESTORE PURCHASES", "ODTWORZ PLATNOSCI"};
    /// <summary>
    /// Unlike the others, this caption names the language itself, so reading it with
    /// currentLanguage always shows the language currently selected.
    /// </summary>
    public static string[] lgOptionsLanguage = new string[] {"LANGUAGE: ENGLISH", "JEZYK: POLSKI"};
    // ------- HUD ------
    public static string[] lgScore = new string[] {"SCORE", "PUNKTY"};
    public static string[] lgBest = new string[] {"BEST", "NAJLEPSZY"};
    // --- gameover ---
    public static string[] lgGameoverCaption = new string[] {"GAME OVER", "KONIC GRY"};
    /// <summary>
    /// MISSION, COMPLETE! and FAILED are separate arrays, so a full caption is made of pieces. This
    /// class stores only the pieces and does no joining or spacing.
    /// </summary>
    public static string[] lgMission = new string[] {"MISSION", "MISJA"};
    public static string[] lgComplete = new string[] {"COMPLETE!", "UKONCZONA!"};
    public static string[] lgFailed = new string[] {"FAILED", "NIEUDANA"};
    public static string[] lgGameoverCredits = new string[] {"CREDITS", "KREDYTY"};
    public static string[] lgMenuButton = new string[] {"MENU", "MENU"};
    public static string[] lgRestartButton = new string[] {"RESTART", "RESTART"};
    public static string[] lgNextMissionButton = new string[] {"NEXT MISSION", "NASTEPNA MISJA"};
    // --- game info ---
    public static string[] lgTapToChangeTheColor = new string[] {"TAP TO CHANGE THE COLOR", "TAPNIJ ABY ZMIENIC KOLOR"};
    public static string[] lgConnectToTheSameColor = new string[] {"CONNECT TO THE SAME COLOR!", "DOBIERZ TAKI SAM KOLOR!"};
    public static string[] lgEveryColorChangeIsAPoint = new string[] {"EVERY COLOR CHANGE IS A POINT", "KAZDA ZAMIANA KOLORU TO PUNKT"};
    // --- game feedbacks ---
    public static string[] lgBeTheBest = new string[] {"BE THE BEST!", "BADZ NAJLEPSZY!"};
    /// <summary>
    /// The feedback phrases are plain fields with no key route, and GetLanguageTextByKey does not
    /// return them.
    /// </summary>
    public static string[] lgGoodLuck = new string[] {"GOOD LUCK!", "POWODZENIA!"};
    public static string[] lgBeAwesome = new string[] {"BE AWESOME!", "BADZ WSPANIALY!"};
    public static string[] lgHaveFun = new string[] {"HAVE FUN!", "DOBREJ ZABAWY!"};
    public static string[] lgBeAmazing = new string[] {"BE AMAZING!", "BADZ NIESAMOWITY!"};
    public static string[] lgDontGiveUp = new string[] {"DON'T GIVE UP!", "NIE PODDAWAJ SIE!"};
    public static string[] lgDontStop = new string[] {"DON'T STOP!", "NIE PRZESTAWAJ!"};
    // ------------ heroes menu ------------
    public static string[] lgHeroesMenuCaption = new string[] {"HEROES", "HEROSI"};
    // ------------ trophies menu ------------
    public static string[] lgTrophiesMenuCaption = new string[] {"TROPHIES", "TROFEA"};
    /// <summary>
    /// Several arrays hold the same BACK/WROC pair: the options, trophies, no-money, buy-credits
    /// and pause menus each have their own. Because they are separate, changing one screen's back
    /// caption leaves the others alone.
    /// </summary>
    public static string[] lgTrophiesMenuBack = new string[] {"BACK", "WROC"};
    public static string[] lgTrophiesLocked = new string[] {"LOCKED", "NIEZDOBYTE"};
    public static string[] lgTrophiesUnlocked = new string[] {"UNLOCKED!", "ZDOBYTE!"};
    /// <summary>
    /// Only the Polish entry has an embedded newline here, so that text breaks over two lines while
    /// the English one stays on one line.
    /// </summary>
    public static string[] lgTrophiesOnlineLeaderboards = new string[] {"ONLINE LEADERBOARDS", "ZOBACZ WYNIKI\nONLINE"};
    public static string[] lgTrophiesOnlineTrophies = new string[] {"ONLINE TROPHIES", "ZOBACZ TROFEA\nONLINE"};
    /// <summary>
    /// Trophy titles and descriptions are the only arrays named to a numeric pattern:
    /// lgTrophy&lt;N&gt;Title and lgTrophy&lt;N&gt;Description, with N from 0 to 19.
    /// GetLanguageTextByKey matches these exact names, so renaming a field or adding trophy 20 also
    /// needs a matching branch there. The two-digit number inside each title is N + 1.
    /// </summary>
    public static string[] lgTrophy0Title = new string[] {"01 - FIRST DAY", "01 - JEDEN DZIEN"};
    /// <summary>
    /// The English description has an embedded newline and the Polish one does not, so line breaks
    /// differ between languages for these score trophies.
    /// </summary>
    public static string[] lgTrophy0Description = new string[] {"score 50 points\nin endless mode", "zdabadz 50 punktow w trybie bez konca"};
    public static string[] lgTrophy1Title = new string[] {"02 - FRIENDS", "02 - PRZYJACIELE"};
    /// <summary>
    /// Descriptions rotate in a cycle of three by N mod 3: 0 is an endless-mode score, 1 is a
    /// hero-unlock count and 2 is a completed-mission count. For example, N = 10 gives 10 mod 3 =
    /// 1, which is "unlock 30 heroes". These are display text only, and nothing in this class
    /// checks the thresholds.
    /// </summary>
    public static string[] lgTrophy1Description = new string[] {"unlock 5 heroes", "odblokuj 5 postaci"};
    public static string[] lgTrophy2Title = new string[] {"03 - GOOD JOB", "03 - DOBRA PRACA"};
    public static string[] lgTrophy2Description = new string[] {"complete 10 missions", "ukoncz 10 misji"};
    public static string[] lgTrophy3Title = new string[] {"04 - HUNDRED", "04 - SETKA"};
    public static string[] lgTrophy3Description = new string[] {"score 100 points\nin endless mode", "zdabadz 100 punktow w trybie bez konca"};
    public static string[] lgTrophy4Title = new string[] {"05 - GROUP", "05 - GRUPA"};
    public static string[] lgTrophy4Description = new string[] {"unlock 10 heroes", "odblokuj 10 postaci"};
    public static string[] lgTrophy5Title = new string[] {"06 - FREE TIME", "06 - WOLNY CZAS"};
    public static string[] lgTrophy5Description = new string[] {"complete 20 missions", "ukoncz 20 misji"};
    public static string[] lgTrophy6Title = new string[] {"07 - SECOND HAND", "07 - DRUGA REKA"};
    public static string[] lgTrophy6Description = new string[] {"score 200 points\nin endless mode", "zdabadz 200 punktow w trybie bez konca"};
    public static string[] lgTrophy7Title = new string[] {"08 - BAND", "08 - BANDA"};
    public static string[] lgTrophy7Description = new string[] {"unlock 20 heroes", "odblokuj 20 postaci"};
    public static string[] lgTrophy8Title = new string[] {"09 - NIGHT", "09 - NOC"};
    public static string[] lgTrophy8Description = new string[] {"complete 30 missions", "ukoncz 30 misji"};
    public static string[] lgTrophy9Title = new string[] {"10 - NICE TRIP", "10 - WYPRAWA"};
    public static string[] lgTrophy9Description = new string[] {"score 250 points\nin endless mode", "zdabadz 250 punktow w trybie bez konca"};
    public static string[] lgTrophy10Title = new string[] {"11 - WARRIORS", "11 - WOJOWNICY"};
    public static string[] lgTrophy10Description = new string[] {"unlock 30 heroes", "odblokuj 30 postaci"};
    public static string[] lgTrophy11Title = new string[] {"12 - 40 DAYS", "12 - 40 DNI"};
    public static string[] lgTrophy11Description = new string[] {"complete 40 missions", "ukoncz 40 misji"};
    public static string[] lgTrophy12Title = new string[] {"13 - ONE YEAR", "13 - JEDEN ROK"};
    public static string[] lgTrophy12Description = new string[] {"score 300 points\nin endless mode", "zdabadz 300 punktow w trybie bez konca"};
    public static string[] lgTrophy13Title = new string[] {"14 - ARMY", "14 - ARMIA"};
    public static string[] lgTrophy13Description = new string[] {"unlock 60 heroes", "odblokuj 60 postaci"};
    public static string[] lgTrophy14Title = new string[] {"15 - HALF", "15 - POLOWA"};
    public static string[] lgTrophy14Description = new string[] {"complete 50 missions", "ukoncz 50 misji"};
    public static string[] lgTrophy15Title = new string[] {"16 - WAR", "16 - WOJNA"};
    public static string[] lgTrophy15Description = new string[] {"score 400 points\nin endless mode", "zdabadz 400 punktow w trybie bez konca"};
    public static string[] lgTrophy16Title = new string[] {"17 - EMPIRE", "17 - IMPERIUM"};
    public static string[] lgTrophy16Description = new string[] {"unlock 80 heroes", "odblokuj 80 postaci"};
    public static string[] lgTrophy17Title = new string[] {"18 - HAPPINESS", "18 - SZCZESCIE"};
    public static string[] lgTrophy17Description = new string[] {"complete 60 missions", "ukoncz 60 misji"};
    public static string[] lgTrophy18Title = new string[] {"19 - PEACE", "19 - POKOJ"};
    public static string[] lgTrophy18Description = new string[] {"score 500 points\nin endless mode", "zdabadz 500 punktow w trybie bez konca"};
    public static string[] lgTrophy19Title = new string[] {"20 - PARTY", "20 - IMPREZA"};
    public static string[] lgTrophy19Description = new string[] {"unlock 90 heroes", "odblokuj 90 postaci"};
    // ------------ missions menu ------------
    public static string[] lgMissionsMenuCaption = new string[] {"MISSIONS", "MISJE"};
    /// <summary>
    /// The three mission titles can also be reached through GetLanguageTextByKey by passing their
    /// exact field names.
    /// </summary>
    public static string[] lgMissionTitleRain = new string[] {"RAIN", "DESZCZ"};
    public static string[] lgMissionTitleColors = new string[] {"COLORS", "KOLORUJE"};
    public static string[] lgMissionTitleGlitch = new string[] {"GLITCH", "GLICZE"};
    /// <summary>
    /// The # character is stored as part of the text. This class does no substitution on it, so the
    /// string comes back with # exactly as written.
    /// </summary>
    public static string[] lgNoMoneyCaption01 = new string[] {"NOT ENOUGH # CREDITS TO UNLOCK THIS HERO!", "ZA MALO # KREDYTOW BY KUPIC HEROSA"};
    /// <summary>
    /// Part02 begins with a space in both languages, so whatever is concatenated in front of it is
    /// not run together with MORE or WIECEJ.
    /// </summary>
    public static string[] lgNoMoneyCaption02Part01 = new string[] {"YOU NEED #", "POTRZEBUJESZ #"};
    public static string[] lgNoMoneyCaption02Part02 = new string[] {" MORE", " WIECEJ"};
    // ------------ continue menu ------------
    public static string[] lgContinueMenuCaption01 = new string[] {"WRONG COLOR!", "ZLY KOLOR!"};
    public static string[] lgContinueMenuCaption02 = new string[] {"CONTINUE?", "KONTYNUACJA?"};
    public static string[] lgContinueMenuNo = new string[] {"NO", "NIE"};
    public static string[] lgNoMoneyContinueCaption01 = new string[] {"NOT ENOUGH # CREDITS TO CONTINUE!", "ZA MALO # KREDYTOW BY KONTYNUOWAC!"};
    public static string[] lgNoMoneyButton01Caption = new string[] {"GET FREE # CREDITS", "DARMOWE # KREDYTY"};
    public static string[] lgNoMoneyButton02Caption = new string[] {"BUY MORE # CREDITS", "ZAKUP # KREDYTY"};
    public static string[] lgNoMoneyButton03Caption = new string[] {"BACK", "WROC"};
    // ------------ buy more credits menu ------------
    public static string[] lgBuyMoreCreditsMenuCaption = new string[] {"GET MORE # CREDITS", "KUP # KREDYTY"};
    /// <summary>
    /// The 100 is fixed text in both slots and is not a value read from anywhere.
    /// </summary>
    public static string[] lgBuyMoreCreditsFreeCreditsButtonCaption = new string[] {"!!! GET #100 FOR FREE !!!", "! #100 KREDYTOW ZA DARMO !"};
    public static string[] lgBuyMoreCreditsBackButtonCaption = new string[] {"BACK", "WROC"};
    public static string[] lgBuyMoreCreditsMenuCredits = new string[] {"CREDITS", "KREDYTOW"};
    public static string[] lgRemoveAdsButtonCaption = new string[] {"[ REMOVE ADS ]", "[ USUN REKLAMY ]"};
    // ------------ pause menu ------------
    public static string[] lgPauseMenuCaption = new string[] {"PAUSE", "PAUZA"};
    public static string[] lgPauseMenuBack = new string[] {"BACK", "WROC"};
    /// <summary>
    /// The pause-menu music and sound captions are separate from the options-menu ones and use
    /// different Polish wording, so changing either set needs edits in both places.
    /// </summary>
    public static string[] lgPauseMusicOn = new string[] {"MUSIC ON", "MUZYKA WLACZONA"};
    public static string[] lgPauseMusicOff = new string[] {"MUSIC OFF", "MUZYKA WYLACZONA"};
    public static string[] lgPauseSoundOn = new string[] {"SOUND ON", "DZWIEK WLACZONY"};
    public static string[] lgPauseSoundOff = new string[] {"SOUND OFF", "DZWIEK WYLACZONY"};

    /// <summary>
    /// Maps a field name to its current-language text by comparing the key against each supported
    /// name in turn and returning on the first match. Only the three mission titles and the twenty
    /// trophy titles and descriptions are covered. Any other key, including names of other fields
    /// here, an empty string or null, falls through to string.Empty. The string == used here is
    /// ordinal and case-sensitive, so "lgtrophy0title" does not match.
    /// </summary>
    public static string GetLanguageTextByKey(string languageKey)
    {
        if (languageKey == "lgMissionTitleRain")
        {
            return RaldaraLanguageEngine.lgMissionTitleRain[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgMissionTitleColors")
        {
            return RaldaraLanguageEngine.lgMissionTitleColors[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgMissionTitleGlitch")
        {
            return RaldaraLanguageEngine.lgMissionTitleGlitch[RaldaraLanguageEngine.currentLanguage];
        }

        // These branches handle trophy title keys 0 to 19. Each one reads that trophy's array at
        // currentLanguage, which throws if currentLanguage is outside 0 and 1.
        if (languageKey == "lgTrophy0Title")
        {
            return RaldaraLanguageEngine.lgTrophy0Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy1Title")
        {
            return RaldaraLanguageEngine.lgTrophy1Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy2Title")
        {
            return RaldaraLanguageEngine.lgTrophy2Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy3Title")
        {
            return RaldaraLanguageEngine.lgTrophy3Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy4Title")
        {
            return RaldaraLanguageEngine.lgTrophy4Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy5Title")
        {
            return RaldaraLanguageEngine.lgTrophy5Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy6Title")
        {
            return RaldaraLanguageEngine.lgTrophy6Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy7Title")
        {
            return RaldaraLanguageEngine.lgTrophy7Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy8Title")
        {
            return RaldaraLanguageEngine.lgTrophy8Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy9Title")
        {
            return RaldaraLanguageEngine.lgTrophy9Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy10Title")
        {
            return RaldaraLanguageEngine.lgTrophy10Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy11Title")
        {
            return RaldaraLanguageEngine.lgTrophy11Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy12Title")
        {
            return RaldaraLanguageEngine.lgTrophy12Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy13Title")
        {
            return RaldaraLanguageEngine.lgTrophy13Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy14Title")
        {
            return RaldaraLanguageEngine.lgTrophy14Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy15Title")
        {
            return RaldaraLanguageEngine.lgTrophy15Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy16Title")
        {
            return RaldaraLanguageEngine.lgTrophy16Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy17Title")
        {
            return RaldaraLanguageEngine.lgTrophy17Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy18Title")
        {
            return RaldaraLanguageEngine.lgTrophy18Title[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy19Title")
        {
            return RaldaraLanguageEngine.lgTrophy19Title[RaldaraLanguageEngine.currentLanguage];
        } 


        // Trophy description keys follow the same one-branch-per-id pattern as the titles above.
        if (languageKey == "lgTrophy0Description")
        {
            return RaldaraLanguageEngine.lgTrophy0Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy1Description")
        {
            return RaldaraLanguageEngine.lgTrophy1Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy2Description")
        {
            return RaldaraLanguageEngine.lgTrophy2Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy3Description")
        {
            return RaldaraLanguageEngine.lgTrophy3Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy4Description")
        {
            return RaldaraLanguageEngine.lgTrophy4Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy5Description")
        {
            return RaldaraLanguageEngine.lgTrophy5Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy6Description")
        {
            return RaldaraLanguageEngine.lgTrophy6Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy7Description")
        {
            return RaldaraLanguageEngine.lgTrophy7Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy8Description")
        {
            return RaldaraLanguageEngine.lgTrophy8Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy9Description")
        {
            return RaldaraLanguageEngine.lgTrophy9Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy10Description")
        {
            return RaldaraLanguageEngine.lgTrophy10Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy11Description")
        {
            return RaldaraLanguageEngine.lgTrophy11Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy12Description")
        {
            return RaldaraLanguageEngine.lgTrophy12Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy13Description")
        {
            return RaldaraLanguageEngine.lgTrophy13Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy14Description")
        {
            return RaldaraLanguageEngine.lgTrophy14Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy15Description")
        {
            return RaldaraLanguageEngine.lgTrophy15Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy16Description")
        {
            return RaldaraLanguageEngine.lgTrophy16Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy17Description")
        {
            return RaldaraLanguageEngine.lgTrophy17Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy18Description")
        {
            return RaldaraLanguageEngine.lgTrophy18Description[RaldaraLanguageEngine.currentLanguage];
        }

        if (languageKey == "lgTrophy19Description")
        {
            return RaldaraLanguageEngine.lgTrophy19Description[RaldaraLanguageEngine.currentLanguage];
        }         
        // Reached for any unmatched key. Callers get an empty string rather than an exception, so
        // a misspelled key shows up as blank text.
        return string.Empty;
        
    }

    // TROPHIES


    public static string GetTrophyTitleById(int trophyID)
    {
        // Builds the key from the id: for example, 7 gives "lgTrophy7Title" and returns
        // lgTrophy7Title at the current language. Ids outside 0 to 19 match nothing and return
        // string.Empty; this includes negatives, such as -1 giving "lgTrophy-1Title".
        return GetLanguageTextByKey("lgTrophy" + trophyID .ToString()+ "Title");
    }


    public static string GetTrophyDescriptionById(int trophyID)
    {
        // Uses the same scheme for descriptions: id 12 gives "lgTrophy12Description", and an
        // out-of-range id returns string.Empty.
        return GetLanguageTextByKey("lgTrophy" + trophyID.ToString() + "Description");
    }


    /// <summary>
    /// Moves currentLanguage forward by one and wraps past the last language, so with two languages
    /// 0 becomes 1 and 1 becomes 0. A value already at or above numOfLanguages - 1 resets to 0. A
    /// negative value such as -1 is below 1, so it is incremented and also ends at 0.
    /// </summary>
    public static void ChangeLanguageToNext()
    {
        // 0 - english, 1 - polish
        
        if (RaldaraLanguageEngine.currentLanguage < RaldaraLanguageEngine.numOfLanguages - 1)
        {
            RaldaraLanguageEngine.currentLanguage++;
        }
        else
        {
            RaldaraLanguageEngine.currentLanguage = 0;
        }

        // Saves the new choice after it has been applied. This needs
        // RaldaraGameManager.refToGameManager and its gameDataEngine to be set; otherwise the call
        // throws NullReferenceException after currentLanguage has already changed.
        RaldaraGameManager.refToGameManager.gameDataEngine.SaveCurrentLanguage();
    }
}
