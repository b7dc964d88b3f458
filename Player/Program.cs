using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game in the console: dotnet run --project Player [--data DIR] [--screen WxH],
/// then one command a line on standard input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Slices");
		int width = 1080, height = 1920;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--data")
				data = args[i + 1];
			else if (args[i] == "--screen")
			{
				string[] size = args[i + 1].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			}
			else
			{
				Console.Error.WriteLine("usage: Player [--data DIR] [--screen WxH]");
				return 2;
			}
		}
		Shell.Boot(data, width, height);
		Console.Write(Shell.Execute("list"));
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
				break;
			Console.Write(Shell.Execute(line));
		}
		return 0;
	}
}
