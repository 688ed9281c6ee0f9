/*
 * Starts example.dll as a separate dotnet process, feeds it a script of commands and returns
 * everything it printed.
 */
using System;
using System.Diagnostics;
using System.IO;

/// <summary>Runs the start as a new user would: a level to begin on, and commands typed on its input.</summary>
static class Start {

	/// <summary>
	/// Each script ends in "; " so scripts can be joined, and every command becomes its own input
	/// line.
	/// </summary>
	public const string Level1 = "tap Play; tap Level1; ";
	public const string FireStage = "trigger PickPoint1 stay 51; trigger PickPoint2 stay 51; ";
	public const string PutOut = "touch FireBtn began; hit Cube; hit Cube; hit Cube; hit Cube; hit Cube; wait 1.2; ";
	public const string Mission = "trigger PickPoint1 enter; trigger MidPoint enter; trigger DropPoint enter; wait 1; ";

	public static string Run (string input, string level = "") {
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll") + " " + level) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process start = Process.Start(info)) {
			// For example, "tap Play; tap Level1; " becomes "tap Play\ntap Level1\n".
			start.StandardInput.Write(input.Replace("; ", "\n"));
			// Closing input marks its end, so the program stops reading instead of waiting.
			start.StandardInput.Close();
			// Reading all output before waiting keeps a full output pipe from blocking both
			// processes.
			string output = start.StandardOutput.ReadToEnd();
			start.WaitForExit();
			return output;
		}
	}
}
