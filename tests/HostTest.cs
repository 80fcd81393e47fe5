using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the tests that drive the host: a fresh save folder, the title scene started.</summary>
public abstract class HostTest : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "tr-host-" + Guid.NewGuid().ToString("N"));

	protected HostTest()
	{
		Directory.CreateDirectory(folder);
		EngineHost.DataFolder = folder;
		Host.Start();
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Directory.Delete(folder, true);
	}

	/// <summary>Runs host commands, one a line, and returns what they print.</summary>
	protected static string Run(params string[] lines)
	{
		StringBuilder output = new StringBuilder();
		foreach (string line in lines) output.Append(Host.Execute(line));
		return output.ToString();
	}
}
