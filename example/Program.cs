using System;

/// <summary>
/// The start: MenuScene first, then one typed line at a time until the input ends or the game
/// quits.
/// </summary>
public static class Program {

	public static void Main () {
		Game game = new Game();
		Console.Write(game.Show());
		string line;
		while (!game.HasQuit && (line = Console.ReadLine()) != null) {
			Console.Write(game.Run(line));
		}
	}
}
