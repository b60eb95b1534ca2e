// The start: does the host's part of the engine. It builds the levels, loads level 0, then runs one
// typed command a line from standard input until its end.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Levels.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) Run(words[0], words.Skip(1).ToArray());
		}
	}

	static void Run(string command, string[] args)
	{
		float a = 0, b = 0;
		if (command == "show" && args.Length == 0) Engine.Show(Console.Out);
		else if (command == "wait" && args.Length == 1 && Number(args[0], out a)) Engine.Wait(a);
		else if (command == "tap" && args.Length == 2 && Number(args[0], out a) && Number(args[1], out b)) Engine.Tap(new Vector3(a, b, 0));
		else if (command == "tap" && args.Length > 0)
		{
			GameObject target = GameObject.Find(string.Join(" ", args));
			if (target) Engine.Tap(target.transform.position);
			else Console.WriteLine("no active object named " + string.Join(" ", args));
		}
		else Console.WriteLine("commands: tap NAME | tap X Y | wait SECONDS | show");
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}
}
