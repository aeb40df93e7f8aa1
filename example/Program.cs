// The start: builds the game's scene, then plays it from commands typed on standard input, one a line.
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
