using System;

/// <summary>
/// Starts the game as the engine would: dotnet run --project example -- [--android] [SCENE], then one
/// command a line on standard input. The end of the input quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		bool android = Array.IndexOf(args, "--android") >= 0;
		string scene = Array.Find(args, a => a != "--android");
		Game game = new Game(android, scene, Console.WriteLine);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			if (!game.Run(line))
				return;
		}
		game.Run("quit");
	}
}
