using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// the game manager, the frame loop and the prefs are static: one test at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty prefs and a fresh scene made by the game's own start, and drives it as the
/// host does: frames, taps and button presses by name.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameHost host;
	protected StringWriter output = new StringWriter ();
	readonly TextWriter consoleOut = Console.Out;

	protected GameTest ()
	{
		ObscuredPrefs.DeleteAll ();
		UnityEngine.Purchasing.StoreStandIn.Reset ();
		RaldaraLanguageEngine.currentLanguage = 0;
		Console.SetOut (output);
		Restart ();
	}

	public void Dispose ()
	{
		Console.SetOut (consoleOut);
	}

	/// <summary>A new start of the program: a fresh scene that reads what was saved; the title is revealed after 4 s.</summary>
	protected void Restart ()
	{
		host = new GameHost ();
		host.Wait (4f);
	}

	protected RaldaraGameManager Game { get { return host.gameManager; } }

	protected RaldaraGameDataEngine Data { get { return host.gameManager.gameDataEngine; } }

	protected RaldaraPlayerScript Player { get { return host.gameManager.playerContainer.currentPlayerScript; } }

	protected string Screen { get { return host.Screen (); } }

	protected void Click (string name, float waitAfter = 1.2f)
	{
		Assert.True (host.Click (name), "no button " + name + " on screen:\n" + Screen);
		host.Wait (waitAfter);
	}

	/// <summary>The live enemy of the current mission that is closest to the hero.</summary>
	protected RaldaraEnemyScript NearestEnemy ()
	{
		return Game.currentMissionEngine.enemiesArray
			.Where (e => e.gameObject.activeInHierarchy && e.isAlive)
			.OrderBy (e => e.transform.position.magnitude).FirstOrDefault ();
	}

	/// <summary>
	/// Plays as a player would until done: taps whenever the nearest enemy has the other colour (or, to lose,
	/// the same colour). Fails after maxSeconds.
	/// </summary>
	protected void PlayUntil (Func<bool> done, bool toLose = false, float maxSeconds = 60f)
	{
		for (float time = 0f; !done (); time += 1f / 60f) {
			Assert.True (time < maxSeconds, "not done after " + maxSeconds + " s");
			RaldaraEnemyScript enemy = NearestEnemy ();
			bool playing = Game.currentGameState == RaldaraGameState.Gameplay;
			if (playing && enemy != null && (enemy.currentMaterialID == Player.currentMaterialId) == toLose) {
				host.Tap ();
			} else {
				host.Frame ();
			}
		}
	}

	protected void LoseRun ()
	{
		PlayUntil (() => Game.currentGameState == RaldaraGameState.WaitForGameOver, true);
	}

	/// <summary>Loses the run and declines the continue: the game over screen.</summary>
	protected void LoseToGameOver ()
	{
		LoseRun ();
		host.Wait (2.5f);
		Click ("ContinueNo", 2.5f);
		Assert.Equal (RaldaraGameState.GameOver, Game.currentGameState);
	}

	/// <summary>Free credits from the credits menu: a rewarded ad worth 100.</summary>
	protected void GetFreeCredits (int times)
	{
		Click ("Plus");
		for (int i = 0; i < times; i++) {
			Click ("FreeCredits");
		}
		Click ("BuyCreditsBack");
	}
}
