// The start: plays the engine's part for the game's scenes, with the player's taps and shots
// typed one a line on standard input (see README.md).
Game.Run(System.Console.In, System.Console.Out);
