using System;

/// <summary>
/// The start: loads the first scene, then reads one command a line from standard input until quit
/// or the end of input, which also quits.
/// </summary>
public static class Program {
	public static void Main () {
		Host.paced = true;
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!Host.Do(line)) {
				return;
			}
		}
		Host.Do("quit");
	}
}
