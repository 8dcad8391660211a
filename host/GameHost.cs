/*
 * Drives the game from text commands. The constructor builds the whole scene through
 * RaldaraGameStart.CreateGame and keeps its manager, and Execute turns each input line into frames
 * and input changes. Time only moves forward through Frame and Wait, which pass one frame's length
 * to Engine.RunFrame. For that reason every press, release or focus change is followed by at least
 * one frame, so the game sees it. Click and Screen both walk Engine.AllObjects and share
 * IsVisible, so a button that Screen lists by name is one that Click can press by that name.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game: runs frames of 1/Application.targetFrameRate s and takes a
/// player's commands (wait, tap, hold, click, focus, screen, quit).
/// </summary>
public class GameHost
{
	/// <summary>
	/// Set once in the constructor, from the scene that CreateGame has just built and started.
	/// </summary>
	public RaldaraGameManager gameManager;

	public GameHost ()
	{
		gameManager = RaldaraGameStart.CreateGame ();
	}

	float FrameSeconds ()
	{
		// A frame rate of zero or below falls back to 60, which gives 1/60 s. A rate of 30 gives
		// about 0.0333 s.
		return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
	}

	public void Frame ()
	{
		Engine.RunFrame (FrameSeconds ());
	}

	public void Wait (float seconds)
	{
		// the frame length follows the frame rate, which a mission mod may change on the way
		float left = seconds;
		// Whole frames only, so the wait can run up to one frame past the request. The small
		// tolerance stops float rounding from adding an extra frame. Wait(0.1) at 30 fps runs
		// three frames and leaves about zero. Zero or negative seconds run no frame.
		while (left > 0.0001f) {
			// The length is read again on every pass rather than once before the loop.
			float frameSeconds = FrameSeconds ();
			Engine.RunFrame (frameSeconds);
			left -= frameSeconds;
		}
	}

	public void Tap ()
	{
		Engine.SetMouseButton (true);
		// The button stays down for exactly one frame. The second frame lets the game see the
		// release.
		Frame ();
		Engine.SetMouseButton (false);
		Frame ();
	}

	public void Hold (float seconds)
	{
		Engine.SetMouseButton (true);
		Wait (seconds);
		Engine.SetMouseButton (false);
		// One more frame so the release is seen after the held time.
		Frame ();
	}

	/// <summary>Presses a button on screen as an EZ GUI button does: its method on its script.</summary>
	public bool Click (string name)
	{
		// Only the first visible object with this exact name and a UIButton3D is pressed. Later
		// matches are ignored.
		foreach (GameObject gameObject in Engine.AllObjects) {
			UIButton3D button = gameObject.GetComponent<UIButton3D> ();
			if (button != null && gameObject.name == name && IsVisible (gameObject)) {
				// The handler is found by name on the script's runtime type, including non-public
				// instance methods. It is then invoked directly, with each parameter given its
				// declared default value.
				MethodInfo method = button.scriptWithMethodToInvoke.GetType ().GetMethod (button.methodToInvoke,
					BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				ParameterInfo[] parameters = method.GetParameters ();
				object[] arguments = new object[parameters.Length];
				for (int i = 0; i < arguments.Length; i++) {
					arguments [i] = parameters [i].DefaultValue;
				}
				method.Invoke (button.scriptWithMethodToInvoke, arguments);
				return true;
			}
		}
		Console.WriteLine ("No button " + name + " on screen.");
		return false;
	}

	public static bool IsVisible (GameObject gameObject)
	{
		Vector3 scale = gameObject.transform.lossyScale;
		// An object counts as hidden when it, or any parent, is inactive, or when its world scale
		// is zero on x or y. The z scale is not checked.
		return gameObject.activeInHierarchy && scale.x != 0f && scale.y != 0f;
	}

	/// <summary>Each visible text and button (name and caption) and each visible mesh (name, position, colour).</summary>
	public string Screen ()
	{
		// The header line names every enabled camera component whose type name starts with the
		// filter prefix, printed without that prefix.
		StringBuilder sb = new StringBuilder ("frame rate " + Application.targetFrameRate + "; camera effects:");
		foreach (Behaviour effect in Camera.main.gameObject.GetComponents<Behaviour> ()) {
			if (effect.enabled && effect.GetType ().Name.StartsWith ("CameraFilterPack_")) {
				sb.Append (" " + effect.GetType ().Name.Substring ("CameraFilterPack_".Length));
			}
		}
		sb.Append ("\n");
		foreach (GameObject gameObject in Engine.AllObjects) {
			if (!IsVisible (gameObject)) {
				continue;
			}
			SpriteText spriteText = gameObject.GetComponent<SpriteText> ();
			TMPro.TextMeshPro textMesh = gameObject.GetComponent<TMPro.TextMeshPro> ();
			// A SpriteText wins over a TextMeshPro on the same object.
			string text = spriteText != null ? spriteText.Text : (textMesh != null ? textMesh.text : null);
			UIButton3D button = gameObject.GetComponent<UIButton3D> ();
			if (button != null) {
				// A button's own text component is preferred. Its Text caption is used only when
				// that is empty.
				string caption = string.IsNullOrEmpty (text) ? button.Text : text;
				// Line breaks become spaces, so each object always takes exactly one output line.
				sb.Append ("button " + gameObject.name + (string.IsNullOrEmpty (caption) ? "" : ": " + caption.Replace ("\n", " ")) + "\n");
			} else if (!string.IsNullOrEmpty (text)) {
				// Only SpriteText alpha is checked. TextMeshPro text is never marked faint.
				bool faint = spriteText != null && spriteText.color.a < 0.5f;
				sb.Append ("text " + gameObject.name + ": " + text.Replace ("\n", " ") + (faint ? " (faint)" : "") + "\n");
			}
			MeshRenderer mesh = gameObject.GetComponent<MeshRenderer> ();
			if (mesh != null && mesh.enabled) {
				Vector3 position = gameObject.transform.position;
				// A missing material prints as #000000.
				Color color = mesh.material != null ? mesh.material.color : Color.clear;
				float angle = gameObject.transform.eulerAngles.z;
				// Invariant culture keeps the decimal point a period. Angles from 0.5 up to 359.5
				// are printed, rounded, so 90 gives " turned 90", while 359.6 and 0.3 print
				// nothing.
				sb.Append (string.Format (CultureInfo.InvariantCulture, "mesh {0} ({1:0.0}, {2:0.0}) #{3:X2}{4:X2}{5:X2}{6}\n", gameObject.name,
					position.x, position.y, ToByte (color.r), ToByte (color.g), ToByte (color.b), angle >= 0.5f && angle < 359.5f ? " turned " + Math.Round (angle) : ""));
			}
		}
		return sb.ToString ();
	}

	static int ToByte (float value)
	{
		// Clamped to 0–1 and then scaled, so 0.5 → 127.5 → 128 with round-half-to-even, and 1.2 →
		// 255.
		return (int)Math.Round (Math.Clamp (value, 0f, 1f) * 255f);
	}

	/// <summary>Runs one command line; false for quit.</summary>
	public bool Execute (string line)
	{
		// Split at the first space only, so everything after the command word is one argument,
		// which keeps button names with spaces whole.
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		string argument = words.Length > 1 ? words [1].Trim () : "";
		switch (words [0]) {
		case "quit":
			return false;
		// If the number does not parse, the guard fails and control falls to the usage line below.
		// Parsing uses invariant culture, so "0.5" is always understood.
		case "wait" when float.TryParse (argument, CultureInfo.InvariantCulture, out float waitSeconds):
			Wait (waitSeconds);
			break;
		case "tap":
			Tap ();
			break;
		case "hold" when float.TryParse (argument, CultureInfo.InvariantCulture, out float holdSeconds):
			Hold (holdSeconds);
			break;
		// An unknown name only prints a message. The command still returns true.
		case "click":
			Click (argument);
			break;
		case "focus":
			Engine.SetFocus (true);
			// Runs one frame so the focus change is seen.
			Frame ();
			break;
		case "screen":
			Console.Write (Screen ());
			break;
		default:
			Console.WriteLine ("Commands: wait SECONDS, tap, hold SECONDS, click NAME, focus, screen, quit.");
			break;
		}
		return true;
	}
}
