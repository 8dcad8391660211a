/*
 * Enumerates the top-level game states, from Intro and Menu through Pause.
 */
using UnityEngine;

public enum RaldaraGameState
{
    Intro,
    Menu,
    Gameplay,
    GameOver,
    WaitForGameOver,
    DemoMode,
    MissionComplete,
    MissionFailed,
    WaitForEndOfMission,
	Pause,
}
