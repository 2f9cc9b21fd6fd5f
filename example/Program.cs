// Starts the game as Unity would and reads typed commands, one a line, until the game quits or the input ends
using System;

public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		host.Launch();
		Console.Write(host.State());
		string line;
		while (!host.HasQuit && (line = Console.ReadLine()) != null)
		{
			try
			{
				host.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("Error: " + e.Message);
			}
		}
	}
}
