/*
 * Holds one palette of inspector-set colors for the logo, the player, the enemies and the
 * background that RaldaraColorChangeEffectEngine fades to; it has no behavior of its own.
 */
using UnityEngine;

public class RaldaraColorChangeEffectStep : MonoBehaviour
{
    [Header("Extra Color logo colors")]
    public Color logoColor1;
    public Color logoColor2;

    [Header("player colors")]
    public Color playerColor1;
    public Color playerColor2;

    [Header("enemy colors")]
    public Color enemyColor1;
    public Color enemyColor2;

    [Header("background color")]
    public Color backgroundColor;

}  // colorEffectStepScript
