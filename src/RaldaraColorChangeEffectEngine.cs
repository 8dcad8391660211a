/*
 * Fades the two logo texts and the player and enemy materials to a preset palette through
 * EZAnimation fades that each last effectTime seconds. ResetEffect goes to the colors in
 * startEffect, and UseEffect goes to the step at the given index, also fading the background when
 * asked. All fades start together from the current colors, so a new call during a fade begins from
 * wherever the colors are at that moment.
 */
using UnityEngine;

public class RaldaraColorChangeEffectEngine : MonoBehaviour
{
    [Header("start colors")]
    public RaldaraColorChangeEffectStep startEffect;
    [Header("color change steps")]
    public RaldaraColorChangeEffectStep[] effectStepsArray;


    [Header("Logo Sprite Texts")]
    public SpriteText extraSpriteText;
    public SpriteText colorSpriteText;

    [Header("player materials")]
    public Material playerMaterial1;
    public Material playerMaterial2;

    [Header("enemy materials")]
    public Material enemyMaterial1;
    public Material enemyMaterial2;

    [Header("background material")]
    public Material backgroundMaterial;

    /// <summary>
    /// Duration in seconds shared by every fade started here.
    /// </summary>
    public float effectTime = 0.5f;

    public void ResetEffect()
    {
        ChangeTextToColor(extraSpriteText, startEffect.logoColor1);
        ChangeTextToColor(colorSpriteText, startEffect.logoColor2);

        ChangeMaterialToColor(playerMaterial1, startEffect.playerColor1);
        ChangeMaterialToColor(playerMaterial2, startEffect.playerColor2);

        ChangeMaterialToColor(enemyMaterial1, startEffect.enemyColor1);
        ChangeMaterialToColor(enemyMaterial2, startEffect.enemyColor2);
    }

    /// <summary>
    /// effectStepID must be a valid index into effectStepsArray.
    /// </summary>
    public void UseEffect(int effectStepID, bool changeBackground = false)
    {
        ChangeTextToColor(extraSpriteText, effectStepsArray[effectStepID].logoColor1);
        ChangeTextToColor(colorSpriteText, effectStepsArray[effectStepID].logoColor2);

        ChangeMaterialToColor(playerMaterial1, effectStepsArray[effectStepID].playerColor1);
        ChangeMaterialToColor(playerMaterial2, effectStepsArray[effectStepID].playerColor2);

        ChangeMaterialToColor(enemyMaterial1, effectStepsArray[effectStepID].enemyColor1);
        ChangeMaterialToColor(enemyMaterial2, effectStepsArray[effectStepID].enemyColor2);

        // The background only changes when asked; ResetEffect never touches it.
        if( changeBackground )
        {
            ChangeMaterialToColor(backgroundMaterial, effectStepsArray[effectStepID].backgroundColor);
        }
    }

    private void ChangeMaterialToColor(Material tmpChangedMaterial, Color targetColor)
    {
        // ANIM_MODE.To fades from the material's current color to the target with linear timing,
        // no delay and no callbacks.
        FadeMaterial.Do(tmpChangedMaterial, EZAnimation.ANIM_MODE.To, targetColor, EZAnimation.linear, effectTime, 0f, null, null);
    }

    private void ChangeTextToColor(SpriteText tmpChangedText, Color targetColor)
    {
        FadeText.Do(tmpChangedText, EZAnimation.ANIM_MODE.To, targetColor, EZAnimation.linear, effectTime, 0f, null, null);
    }

}  // colorEffectEngineScript
