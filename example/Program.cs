// The start: builds the scene, then plays the commands typed on standard input.
using System;
using UnityEngine;

Game game = new Game();
Console.Write(game.Report());
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0) continue;
    Console.WriteLine("> " + line);
    game.Run(line);
    Console.Write(game.Report());
}
