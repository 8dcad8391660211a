/*
 * Plays music, sound effects and voice lines through three AudioSources and applies the player's
 * sound and music settings, read from RaldaraGameManager.refToGameManager.gameDataEngine.
 * PlaySoundFx maps a string key to a clip and a source. Game-over and mission keys also turn the
 * music down to gameoverMusicVolume until ResumeEndlessMusicVolume or ResumeMenuMusicVolume
 * restores it. OnChangeMusicAndSoundVolume turns integer settings into 0-based fractions and
 * updates the stored music levels those resume methods use. The ad helpers pause the music and
 * bring it back only if music is on.
 */
using UnityEngine;

public class RaldaraAudioEngine : MonoBehaviour
{
    public AudioSource musicAudioSource;
    public AudioSource sfxAudioSource;
    public AudioSource voiceAudioSource;

    /// <summary>
    /// This volume is fixed and is not touched by OnChangeMusicAndSoundVolume, so the lowered level
    /// stays the same whatever the player's volume.
    /// </summary>
    private float gameoverMusicVolume = 0.2f;
    /// <summary>
    /// Both start at full volume and are overwritten together by OnChangeMusicAndSoundVolume, so
    /// the resume methods restore the player's chosen level.
    /// </summary>
    private float endlessMusicVolume = 1.0f;
    private float menuMusicVolume = 1.0f;

    /// <summary>
    /// These arrays are indexed by fxIndex, so the index passed to PlaySoundFx must be below the
    /// array's length.
    /// </summary>
    public AudioClip[] colorChangeAudioClipsArray;
    public AudioClip[] sameColorAudioClipsArray;
    public AudioClip[] gameOverAudioClipsArray;
    public AudioClip[] missionCompleteAudioClipsArray;
    public AudioClip[] missionFailedAudioClipsArray;

    [Header("continue counter fx")]
    public AudioClip continueCountFx;
    public AudioClip continueCountEndFx;

    [Header("buttons")]
    public AudioClip buttonAudioClip;

    [Header("Endless Musics")]
    public AudioClip[] endlessGameAudioClipsArray;

    [Header("Voices")]
    public AudioClip voiceExtraColor;
    public AudioClip voiceTapToChangeTheColor;
    public AudioClip voiceEveryChangeIsAPoint;
    public AudioClip voiceConnectToTheSameColor;
    public AudioClip voiceContinue;
    public AudioClip voiceWrongColor;
    public AudioClip voiceGameOver;
    public AudioClip voiceMissionComplete;
    public AudioClip voiceMissionFailed;
    public AudioClip voiceSelectMission;
    public AudioClip voiceRain;
    public AudioClip voiceColors;
    public AudioClip voiceGlitch;
    public AudioClip voiceOptions;
    public AudioClip voiceSelectHero;
    public AudioClip voiceBeTheBest;
    public AudioClip voiceGoodLuck;
    public AudioClip voiceBeAwesome;
    public AudioClip voiceHaveFun;
    public AudioClip voiceBeAmazing;
    public AudioClip voiceDontGiveUp;
    public AudioClip voiceDontStop;
    public AudioClip voiceVeryNice;
    public AudioClip voiceAwesome;
    public AudioClip voiceThatWasNice;
    public AudioClip voiceGoodJob;
    public AudioClip voiceGreat;
    public AudioClip voiceAmazing;
    public AudioClip voiceCongratulations;
    public AudioClip voicePerfect;
    public AudioClip voiceTrophies;

    public void PlaySoundFx(string fxKey, int fxIndex = 0)
    {
        // Returning here skips every key, so with sound off the game-over and mission keys also
        // leave the music volume unchanged.
        if (!RaldaraGameManager.refToGameManager.gameDataEngine.isSoundOn)
        {
            return;
        }

        // The keys are tested with separate ifs; they are all distinct, so at most one branch
        // runs, and an unknown key plays nothing.
        if (fxKey == "keyColorChange")
        {
            // Assigning a new clip and calling Play restarts the source, so a new effect cuts off
            // the effect that was playing.
            sfxAudioSource.clip = colorChangeAudioClipsArray[fxIndex];
            sfxAudioSource.Play();
        }

        if (fxKey == "keySameColor")
        {
            sfxAudioSource.clip = sameColorAudioClipsArray[fxIndex];
            sfxAudioSource.Play();
        }

        if (fxKey == "keyGameOver")
        {
            sfxAudioSource.clip = gameOverAudioClipsArray[fxIndex];
            sfxAudioSource.Play();

            // Turns the music down under the game-over sound; it stays down until one of the
            // resume methods is called.
            musicAudioSource.volume = gameoverMusicVolume;
        }

        if (fxKey == "keyContinueCount")
        {
            sfxAudioSource.clip = continueCountFx;
            sfxAudioSource.Play();
        }

        if (fxKey == "keyContinueCountEnd")
        {
            sfxAudioSource.clip = continueCountEndFx;
            sfxAudioSource.Play();
        }

        // Voice lines use their own source, so they can overlap effects without cutting them off,
        // though a new voice replaces the current one.
        if (fxKey == "keyVoiceExtraColor")
        {
            voiceAudioSource.clip = voiceExtraColor;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceTapToChangeTheColor")
        {
            voiceAudioSource.clip = voiceTapToChangeTheColor;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceEveryChangeIsAPoint")
        {
            voiceAudioSource.clip = voiceEveryChangeIsAPoint;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceConnectToTheSameColor")
        {
            voiceAudioSource.clip = voiceConnectToTheSameColor;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceContinue")
        {
            voiceAudioSource.clip = voiceContinue;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceWrongColor")
        {
            voiceAudioSource.clip = voiceWrongColor;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceGameOver")
        {
            voiceAudioSource.clip = voiceGameOver;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceSelectMission")
        {
            voiceAudioSource.clip = voiceSelectMission;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceRain")
        {
            voiceAudioSource.clip = voiceRain;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceColors")
        {
            voiceAudioSource.clip = voiceColors;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceGlitch")
        {
            voiceAudioSource.clip = voiceGlitch;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceOptions")
        {
            voiceAudioSource.clip = voiceOptions;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceSelectHero")
        {
            voiceAudioSource.clip = voiceSelectHero;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceBeTheBest")
        {
            voiceAudioSource.clip = voiceBeTheBest;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceGoodLuck")
        {
            voiceAudioSource.clip = voiceGoodLuck;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceBeAwesome")
        {
            voiceAudioSource.clip = voiceBeAwesome;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceHaveFun")
        {
            voiceAudioSource.clip = voiceHaveFun;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceBeAmazing")
        {
            voiceAudioSource.clip = voiceBeAmazing;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceDontGiveUp")
        {
            voiceAudioSource.clip = voiceDontGiveUp;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceDontStop")
        {
            voiceAudioSource.clip = voiceDontStop;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceVeryNice")
        {
            voiceAudioSource.clip = voiceVeryNice;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceAwesome")
        {
            voiceAudioSource.clip = voiceAwesome;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceThatWasNice")
        {
            voiceAudioSource.clip = voiceThatWasNice;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceGoodJob")
        {
            voiceAudioSource.clip = voiceGoodJob;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceGreat")
        {
            voiceAudioSource.clip = voiceGreat;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceAmazing")
        {
            voiceAudioSource.clip = voiceAmazing;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceCongratulations")
        {
            voiceAudioSource.clip = voiceCongratulations;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoicePerfect")
        {
            voiceAudioSource.clip = voicePerfect;
            voiceAudioSource.Play();
        }

        if (fxKey == "keyVoiceTrophies")
        {
            voiceAudioSource.clip = voiceTrophies;
            voiceAudioSource.Play();
        }

        // This key drives all three sources: an effect clip from the array, the voice line and the
        // lowered music.
        if (fxKey == "keyMissionComplete")
        {
            sfxAudioSource.clip = missionCompleteAudioClipsArray[fxIndex];
            sfxAudioSource.Play();

            voiceAudioSource.clip = voiceMissionComplete;
            voiceAudioSource.Play();

            musicAudioSource.volume = gameoverMusicVolume;
        }

        // Unlike mission complete, this plays only the voice line, then lowers the music.
        if (fxKey == "keyMissionFailed")
        {
            voiceAudioSource.clip = voiceMissionFailed;
            voiceAudioSource.Play();

            musicAudioSource.volume = gameoverMusicVolume;
        }

        if (fxKey == "keyButton")
        {
            sfxAudioSource.clip = buttonAudioClip;
            sfxAudioSource.Play();
        }

    }

    /// <summary>
    /// Random.Range with integer bounds excludes the maximum, so with 3 clips the pick is 0, 1 or
    /// 2; the array needs at least one clip.
    /// </summary>
    public void StartMusicForEndless()
    {
        // play random music
        int randomTrackID = UnityEngine.Random.Range(0, endlessGameAudioClipsArray.Length);
        musicAudioSource.clip = endlessGameAudioClipsArray[randomTrackID];
        musicAudioSource.volume = endlessMusicVolume;

        if (RaldaraGameManager.refToGameManager.gameDataEngine.isMusicOn)
        {
            musicAudioSource.Play();
        }
        else
        {
            // With music off the track is still started and paused at once, so a later UnPause
            // from OnSoundOptionsChange or UnPauseMusicForAdd can resume it when music is switched
            // on.
            musicAudioSource.Play();
            musicAudioSource.Pause();
        }
    }

    public void ResumeEndlessMusicVolume()
    {
        musicAudioSource.volume = endlessMusicVolume;
    }

    public void ResumeMenuMusicVolume()
    {
        musicAudioSource.volume = menuMusicVolume;
    }

    public void OnSoundOptionsChange()
    {
        // Sound and music are handled separately, and each setting is checked in both directions,
        // so sources are paused when off and resumed when on.
        if (!RaldaraGameManager.refToGameManager.gameDataEngine.isSoundOn)
        {
            if (sfxAudioSource.isPlaying)
            {
                sfxAudioSource.Pause();
            }

            if(voiceAudioSource.isPlaying)
            {
                voiceAudioSource.Pause();
            }
        }

        if (RaldaraGameManager.refToGameManager.gameDataEngine.isSoundOn)
        {
            // UnPause resumes a source held by the Pause calls above; isPlaying is checked first
            // so a playing source is left alone.
            if (!sfxAudioSource.isPlaying)
            {
                sfxAudioSource.UnPause();
            }
            if (!voiceAudioSource.isPlaying)
            {
                voiceAudioSource.UnPause();
            }
        }

        if (!RaldaraGameManager.refToGameManager.gameDataEngine.isMusicOn)
        {
            if (musicAudioSource.isPlaying)
            {
                musicAudioSource.Pause();
            }
        }

        if (RaldaraGameManager.refToGameManager.gameDataEngine.isMusicOn)
        {
            // This resumes the track held by the Play-then-Pause in StartMusicForEndless or by an
            // earlier Pause.
            if (!musicAudioSource.isPlaying)
            {
                musicAudioSource.UnPause();
            }
        }
    }

    public void OnChangeMusicAndSoundVolume(int newMusicVol, int newSoundVol)
    {
        // Example: newMusicVol 80 and newSoundVol 30 give music 0.8, sound 0.3 and voice 0.3 - 0.4
        // = -0.1, which is raised to 0.
        float floatMusicVol = newMusicVol / 100.0f;
        float floatSoundVol = newSoundVol / 100.0f;
        // Voice is kept 0.4 below the sound volume, so it is silent at any sound setting of 40 or
        // less.
        float floatVoiceVol = floatSoundVol - 0.4f;

        if (floatVoiceVol < 0.0f)
        {
            floatVoiceVol = 0.0f;
        }

        musicAudioSource.volume = floatMusicVol;
        // The chained assignment stores the same level for both endless and menu music, so later
        // resume calls keep the player's choice instead of 1.0.
        endlessMusicVolume = menuMusicVolume = floatMusicVol;
        sfxAudioSource.volume = floatSoundVol;
        voiceAudioSource.volume = floatVoiceVol;
    }

    /// <summary>
    /// Music is paused whatever the setting; the unpause below checks isMusicOn so music that was
    /// off stays silent after the ad.
    /// </summary>
    public void PauseMusicForAdd()
    {
        musicAudioSource.Pause();
    }

    public void UnPauseMusicForAdd()
    {
        if(RaldaraGameManager.refToGameManager.gameDataEngine.isMusicOn)
        {
            musicAudioSource.UnPause();
        }
    }

}  // auidoEngineScript
