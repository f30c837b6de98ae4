using System;
using UnityEngine;

// Starts the game at scene 0, then takes one command a line from standard input until the input
// ends or the game quits.
Console.Write (Player.Do ("load 0"));
for (string line; !Engine.quit && (line = Console.ReadLine ()) != null; )
	Console.Write (Player.Do (line));
