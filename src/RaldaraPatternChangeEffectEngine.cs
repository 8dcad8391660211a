/*
 * Changes the game manager's shared background material, either to the texture, offset and scale
 * of a given pattern material or back to those of defaultPatternMaterial. With a pattern, it can
 * also fade the background color to that material's color over effectTime. A reset restores only
 * the texture settings and leaves the color as it was.
 */
using UnityEngine;

public class RaldaraPatternChangeEffectEngine : MonoBehaviour
{
    public Material defaultPatternMaterial;
    public float effectTime = 0.5f;

    public void UseEffect(bool resetPatternToDefault, Material newPatternMatterial, bool useMatterialBackgroundCollor)
    {    
        // On reset the other two arguments are ignored, so newPatternMatterial is not read.
        if (resetPatternToDefault)
        {
            ChangeBckgroundMaterialToDefault();

            return;
        }

        // Texture, offset and scale change at once; only the color, when requested, is faded.
        RaldaraGameManager.refToGameManager.backgroundMaterial.mainTexture = newPatternMatterial.mainTexture;
        RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureOffset = newPatternMatterial.mainTextureOffset;
        RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureScale = newPatternMatterial.mainTextureScale;
        if (useMatterialBackgroundCollor)
        {
            // Uses the same linear fade with no delay and no callbacks as the color effect engine,
            // starting from the background's current color.
            ChangeMaterialToColor(RaldaraGameManager.refToGameManager.backgroundMaterial, newPatternMatterial.color);
        }
    }

    public void ChangeBckgroundMaterialToDefault()
    {
        RaldaraGameManager.refToGameManager.backgroundMaterial.mainTexture = defaultPatternMaterial.mainTexture;
        RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureOffset = defaultPatternMaterial.mainTextureOffset;
        RaldaraGameManager.refToGameManager.backgroundMaterial.mainTextureScale = defaultPatternMaterial.mainTextureScale;
    }

    private void ChangeMaterialToColor(Material tmpChangedMaterial, Color targetColor)
    {
        FadeMaterial.Do(tmpChangedMaterial, EZAnimation.ANIM_MODE.To, targetColor, EZAnimation.linear, effectTime, 0f, null, null);
    }

}  // patternEffectEngineScript
