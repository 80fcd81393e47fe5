using System;

/// <summary>
/// The start: opens the title scene, then reads commands from standard input, one a line, until quit:
/// click Type.Method [arg] | type Type.field [TEXT] | frames N | axis NAME VALUE | key NAME | screen | quit
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string output = Host.Execute(line);
			if (output == null) break;
			Console.Write(output);
			if (UnityEngine.EngineHost.Quitting) break;
		}
		return 0;
	}
}
