/*
 * Turns one text command into engine actions and returns the log lines those actions caused,
 * followed by a reply of its own when there is one. The static constructor registers every scene
 * builder with the engine before the first command runs. Do notes the log's length, takes the
 * first word as the verb and the rest as its argument, drives frames through Engine, and then
 * collects everything logged since.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: takes the player's commands, runs the frames they take and answers with the
/// log lines they caused.
/// </summary>
public static class Player
{
	static Player ()
	{
		foreach ((string name, Action build) in Scenes.all)
			Engine.scenes.Add ((name, build));
	}

	public static string Do (string line)
	{
		// Every log line added after this count belongs to this command, so earlier output is
		// never returned twice.
		int from = Engine.log.Count;
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// The argument is the text after the verb with its inner spaces kept: "  show  Main Camera
		// " becomes "Main Camera".
		string arg = w.Length > 1 ? line.Trim ().Substring (w[0].Length).Trim () : "";
		string said = null;
		try
		{
			switch (w.Length > 0 ? w[0] : "")
			{
				case "load":
					// A number loads by build index and anything else by name; the scene is only
					// built in the Frame that follows.
					if (int.TryParse (arg, out int index))
						Application.LoadLevel (index);
					else
						Application.LoadLevel (arg);
					Engine.Frame ();
					break;
				case "aspect":
					Engine.aspect = Number (arg);
					if (Camera.main != null)
						Camera.main.aspect = Engine.aspect;
					break;
				case "tap":
				case "press":
					Engine.pointer = Engine.Named (arg);
					if (Engine.pointer == null)
						said = "no " + arg + " here";
					else
					{
						Engine.Press ();
						if (w[0] == "tap")
							Engine.Release ();
					}
					break;
				case "move":
					Engine.Move (Number (w[1]), Number (w[2]));
					break;
				case "release":
					Engine.Release ();
					break;
				case "wait":
					// Seconds become whole frames: "wait 1.2" with a step of 0.02 gives 60 frames,
					// and "wait 0.005" gives none.
					for (int n = (int)Math.Round (Number (arg) / Engine.step); n > 0; n--)
						Engine.Frame ();
					break;
				case "key":
					if (arg == "Escape")
						Engine.Escape ();
					else
						said = "no key " + arg;
					break;
				case "tilt":
					Engine.acceleration = new Vector3 (Number (w[1]), Number (w[2]));
					Engine.Frame ();
					break;
				case "show":
					GameObject o = Engine.Named (arg);
					Transform t = o?.transform;
					said = o == null ? "no " + arg + " here" : o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", position " + t.position + ", scale " + t.localScale + ", z angle " + t.localEulerAngles.z.ToString ("0.00");
					break;
				default:
					said = "commands: load NAME|INDEX, aspect A, tap NAME, press NAME, move DX DY, release, wait SECONDS, key Escape, tilt X Y, show NAME";
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			said = "cannot read: " + line;
		}
		StringBuilder text = new StringBuilder ();
		for (int i = from; i < Engine.log.Count; i++)
			text.AppendLine (Engine.log[i]);
		if (said != null)
			text.AppendLine (said);
		return text.ToString ();
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under any machine locale.
	/// </summary>
	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);
}
