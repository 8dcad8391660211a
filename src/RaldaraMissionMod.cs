/*
 * Defines one score-bounded stage of gameplay and visual changes and applies them through the
 * shared RaldaraGameManager.refToGameManager. IsModEnabled tests the current score against the
 * start and end bounds. OnThisModEnable then applies the one-off settings: player rotation, camera
 * effects and frame rate, background color, speed and scale. While the mod is active,
 * UseCurrentModOnUpdate drives camera rotation and background texture motion, and
 * UseCurrentModOnAddPiont reacts to each scored point. Settings behind a flag that is off, such as
 * speed, scale or color switching, keep whatever an earlier mod set.
 */
using UnityEngine;

public class RaldaraMissionMod : MonoBehaviour
{
    [Header("-- at which score turn mod on? --")]
    public int modStartScore;  
    [Header("-- at which score turn mod off? --")]
    [Header("if 0 - it will never end, only next mod overrides it")]
    [Header("!!! only one mod is enabled at the same time !!!")]
    public int modEndScore; // score to end, if 0 - it will never end, only next mod overrides it


    [Header("-- gameplay speed mod --")]
    public bool changeSpeedMod;
    public float newSpeedMod = 1;
    
    [Header("-- gameplay player scale mod --")]
    public bool changeScaleMod;
    public float newScaleMod = 1;



    [Header("-- rotate camera around settings: --")]
    public bool rotateCameraAround;
    public float rotationSpeedMod = 1;   

    /// <summary>
    /// Candidate Z axis values for camera rotation; one is picked at random after each activation.
    /// </summary>
    public float[] rotateAroundZValuesArray;
    /// <summary>
    /// Latch that limits the random pick to once per activation; OnThisModEnable clears it so the
    /// next activation picks again.
    /// </summary>
    bool wasRandomValueForThisRotateAroundSet;
    /// <summary>
    /// Z value picked from rotateAroundZValuesArray, reused on every update until the next
    /// activation.
    /// </summary>
    float currentCameraRotateAroundDirZ;

    [Header("-- enable player rotation: --")]
    public bool enablePlayerRotation;
    public float playerRotationSpeed = 40;

    [Header("-- change background color: --")]
    public bool changeBackgroundColor;


    public float snow8bitSize = 22;

    [Header("--  camera effects  --")]
    [Header("--- particle rain ---")]
    public bool enable8BitSnowPostFx;
    public float snowDeirectionX;

    [Header("--- dream2 ---")]
    public bool enableDream2PostFx;
    public float dream2Distortion = 5;
    public float dream2Speed = 5;
    
    /// <summary>
    /// Effect index passed to the color change engine; the 0 to 15 range matches the values
    /// UseCurrentModOnAddPiont draws at random.
    /// </summary>
    [Range(0, 15)]
    public int colorSwitchMode = 1;

    [Header("--- color switching ---")]
    public bool enableColorSwitching;
    public bool changeBackgroundToo = true;


    [Header("--- random color switch on add point ---")]
    public bool randomColorSwitchOnAddPoint;



    [Header("--- background pattern switching ---")]
    public bool enablePatternSwitching;
    public bool changePatternToDefault;
    public Material patternMaterial;
    public bool usePatternBackgroundColor;


    public bool usePatternAnimation;
    public float patternSpeedX;
    public float patternSpeedY;

    public bool usePatternScaling;
    public float patternScaleSpeedX;
    public float patternScaleSpeedY;

    [Header("--- chromatical01 ---")]
    public bool enableChromaticalPostFx;

    [Header("--- cameraEffectSuperHexagon ---")]
    public bool enableSuperHexagonPostFx;

    [Header("--- cameraEffectGlitch1 ---")]
    public bool enableGlitch1PostFx;

    [Header("--- cameraEffectArcadeFast ---")]
    public bool enableCameraArcadeFast;

    [Header("--- cameraEffectLCD ---")]
    public bool enableCameraLCD;

    [Header("--- cameraEffectVisionTunnel ---")]
    public bool enableVisionTunnel;

    [Header("--- cameraEffectCompression ---")]
    public bool enableCameraCompression;

    [Header("--- cameraEffectBigFace ---")]
    public bool enableCameraBigFace;

    [Header("--- cameraEffectFishEye ---")]
    public bool enableCameraFishEye;

    [Header("--- cameraEffectBlizzard ---")]
    public bool enableCameraBlizzard;

    [Header("--- cameraEffectRain01 ---")]
    public bool enableCameraRain01;

    [Header("--- cameraEffectRain02 ---")]
    public bool enableCameraRain02;
    
    /// <summary>
    /// Set when any checked camera effect is on; decides between 30 and 60 FPS at the end of
    /// EnableOrDissableFxEffects.
    /// </summary>
    bool enable30FPS;
    

    

    /// <summary>
    /// True while the score is in [modStartScore, modEndScore), or from modStartScore onward when
    /// modEndScore is 0; e.g. start 10 and end 20 give true for 10 through 19 and false from 20.
    /// </summary>
    public bool IsModEnabled()
    {
        bool result = false;

        if(RaldaraGameManager.refToGameManager.gameDataEngine.currentScore >= this.modStartScore)
        {
            
            if(modEndScore == 0 || RaldaraGameManager.refToGameManager.gameDataEngine.currentScore < this.modEndScore)
            {
                result = true;
            }
            
        }

        return result;
    }

    /// <summary>
    /// Resets the rotation latch, then pushes this mod's one-off settings to the game manager;
    /// per-frame and per-point behavior come from UseCurrentModOnUpdate and
    /// UseCurrentModOnAddPiont.
    /// </summary>
    public void OnThisModEnable()
    {
        wasRandomValueForThisRotateAroundSet = false; // to randomize values
        

        EnableOrDisablePlayerRotation();

        EnableOrDissableFxEffects();

        CheckBackgroundColorChange();

        ChangeSpeedAndScaleMods();
    }

    /// <summary>
    /// Each value is written only when its flag is set, so with a flag off the speed or scale from
    /// an earlier mod stays in place.
    /// </summary>
    private void ChangeSpeedAndScaleMods()
    {
        if (changeSpeedMod)
            RaldaraGameManager.refToGameManager.speedMod = newSpeedMod;

        if (changeScaleMod)
            RaldaraGameManager.refToGameManager.ChangeScaleMod(newScaleMod);
    }

    /// <summary>
    /// Only ever sets the flag, never clears it, so one enabled effect keeps 30 FPS whatever later
    /// checks find; the caller must reset the flag first.
    /// </summary>
    void CheckEnable30FPSChange(bool tmpVal)
    {
        if (tmpVal == true)
            enable30FPS = true;
    }


    public void EnableOrDissableFxEffects()
    {
        // Cleared before the checks because CheckEnable30FPSChange can only raise it.
        enable30FPS = false;

        // The 8-bit snow option toggles this GameObject directly and, like the blizzard object
        // below, does not count toward the 30 FPS decision.
        RaldaraGameManager.refToGameManager.cameraNewRainEffect01GameObject.SetActive(enable8BitSnowPostFx);


        // Distortion and speed are written only when the effect is turned on; the enabled state is
        // set either way.
        if (enableDream2PostFx == true)
        {
            RaldaraGameManager.refToGameManager.cameraEffectDream2.Distortion = dream2Distortion;
            RaldaraGameManager.refToGameManager.cameraEffectDream2.Speed = dream2Speed;
        }
        RaldaraGameManager.refToGameManager.cameraEffectDream2.enabled = enableDream2PostFx;
        CheckEnable30FPSChange(enableDream2PostFx);


        RaldaraGameManager.refToGameManager.cameraEffectChromatical.enabled = enableChromaticalPostFx;
        CheckEnable30FPSChange(enableChromaticalPostFx);

        RaldaraGameManager.refToGameManager.cameraEffectSuperHexagon.enabled = enableSuperHexagonPostFx;
        CheckEnable30FPSChange(enableSuperHexagonPostFx);

        RaldaraGameManager.refToGameManager.cameraEffectGlitch1.enabled = enableGlitch1PostFx;
        CheckEnable30FPSChange(enableGlitch1PostFx);

        RaldaraGameManager.refToGameManager.cameraEffectArcadeFast.enabled = enableCameraArcadeFast;
        CheckEnable30FPSChange(enableCameraArcadeFast);

        RaldaraGameManager.refToGameManager.cameraEffectLED.enabled = enableCameraLCD;
        CheckEnable30FPSChange(enableCameraLCD);

        RaldaraGameManager.refToGameManager.cameraEffectVisionTunnel.enabled = enableVisionTunnel;
        CheckEnable30FPSChange(enableVisionTunnel);

        RaldaraGameManager.refToGameManager.cameraEffectCompression.enabled = enableCameraCompression;
        CheckEnable30FPSChange(enableCameraCompression);

        RaldaraGameManager.refToGameManager.cameraEffectBigFace.enabled = enableCameraBigFace;
        CheckEnable30FPSChange(enableCameraBigFace);

        RaldaraGameManager.refToGameManager.cameraEffectFishEye.enabled = enableCameraFishEye;
        CheckEnable30FPSChange(enableCameraFishEye);

        RaldaraGameManager.refToGameManager.cameraNewBlizzardEffectGameObject.SetActive(enableCameraBlizzard);

        RaldaraGameManager.refToGameManager.cameraEffectRain01.enabled = enableCameraRain01;
        CheckEnable30FPSChange(enableCameraRain01);

        RaldaraGameManager.refToGameManager.cameraEffectRain02.enabled = enableCameraRain02;
        CheckEnable30FPSChange(enableCameraRain02);

        // Any one of the checked effects being on drops the frame rate to 30; with none on it goes
        // back to 60.
        if (enable30FPS)
        {
            RaldaraGameManager.refToGameManager.Set30FPS();
        }
        else
        {
            RaldaraGameManager.refToGameManager.Set60FPS();
        }
        //end of fx

        
        if (enableColorSwitching)
        {
            // Applied only when enabled; with it off, the color effect last applied stays.
            RaldaraGameManager.refToGameManager.colorChangeEffectEngine.UseEffect(colorSwitchMode, changeBackgroundToo);
        }
        
            

        // The pattern is applied only when switching is enabled and a material is assigned.
        if (enablePatternSwitching && patternMaterial != null)
        {
            RaldaraGameManager.refToGameManager.patternChangeEffectEngine.UseEffect(changePatternToDefault,patternMaterial,usePatternBackgroundColor);
        }
    }

    private void CheckBackgroundColorChange()
    {
        
        // Steps to the next background color once per activation, not per frame.
        if (changeBackgroundColor)
        {
            RaldaraGameManager.refToGameManager.ChangeBackColorToNext();
        }
        
    }

    private void EnableOrDisablePlayerRotation()
    {
        // Both values are always written, so a mod with rotation off also stops rotation left on
        // by an earlier mod.
        RaldaraGameManager.refToGameManager.playerContainer.currentPlayerScript.rotatePlayer = enablePlayerRotation;
        RaldaraGameManager.refToGameManager.playerContainer.currentPlayerScript.rotationSpeed = playerRotationSpeed;
    }

    /// <summary>
    /// Rates are multiplied by Time.deltaTime, so speeds are per second; camera rotation is also
    /// scaled by the game speed passed in.
    /// </summary>
    public void UseCurrentModOnUpdate(float currentSpeedMod)
    {
        if (rotateCameraAround)
        {
            if (!wasRandomValueForThisRotateAroundSet)  // just to make it stable...
            {
                // Integer Random.Range excludes the upper bound, so any index of the array can
                // come out.
                int zRnd = Random.Range(0, rotateAroundZValuesArray.Length);
                currentCameraRotateAroundDirZ = rotateAroundZValuesArray[zRnd];

                wasRandomValueForThisRotateAroundSet = true;
            }
            // Rotates the camera in place about its own position; the angle per call, in degrees,
            // is rotationSpeedMod * currentSpeedMod * Time.deltaTime, e.g. 30 * 2 * 0.02 = 1.2.
            Camera.main.transform.RotateAround( Camera.main.transform.position, new Vector3(0, 0, currentCameraRotateAroundDirZ), rotationSpeedMod*currentSpeedMod * Time.deltaTime);
        }

        if (usePatternAnimation)
        {
            // The offset accumulates on the shared background material, so the pattern keeps
            // scrolling from where it was; e.g. patternSpeedX 0.5 moves it half a texture width
            // per second.
            RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureOffset = new Vector2(RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureOffset.x + patternSpeedX * Time.deltaTime, RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureOffset.y + patternSpeedY * Time.deltaTime);
        }
        
        if (usePatternScaling)
        {
            // Scale grows linearly with no bound while the mod runs; patternScaleSpeedX 0.25 adds
            // 1 to the X tiling every 4 seconds.
            RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureScale = new Vector2(RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureScale.x + patternScaleSpeedX * Time.deltaTime, RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureScale.y + patternScaleSpeedY * Time.deltaTime);
        }
        
    }

    /// <summary>
    /// Runs per added point; with the option on, it picks one of 16 color effects.
    /// </summary>
    public void UseCurrentModOnAddPiont()
    {
        
        if (randomColorSwitchOnAddPoint)
        {
            // Integer Random.Range excludes 16, giving 0 to 15, the same range as colorSwitchMode;
            // the background is always included.
            int tmpVal = Random.Range(0, 16);
            RaldaraGameManager.refToGameManager.colorChangeEffectEngine.UseEffect(tmpVal, true);
        }
        
    }

}
