// Starts the game as Unity would: registers the levels, loads the title menu, then plays typed lines.
using System;
using UnityEngine;

Host.Register();
Engine.LoadLevel(0);
Host.Show();
// Reads until end of input, showing the scene after each line.
for (string line; (line = Console.ReadLine()) != null;) {
	Host.Play(line);
	Host.Show();
}
