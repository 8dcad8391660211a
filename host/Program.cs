using System;

/// <summary>
/// `dotnet run --project host`: starts the game and reads a player's commands from standard input,
/// one a line, until `quit` or the end of the input.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		GameHost host = new GameHost ();
		Console.WriteLine ("Game started. Commands: wait SECONDS, tap, hold SECONDS, click NAME, focus, screen, quit.");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			if (!host.Execute (line)) {
				break;
			}
		}
	}
}
