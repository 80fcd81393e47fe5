using System.Collections.Generic;
using System.Text;
using GameDataEditor;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ModeTests : HostTest
{
	readonly ITestOutputHelper o;
	public ModeTests(ITestOutputHelper o) { this.o = o; }

	static readonly float[] lanes = { -5f, -1.75f, 1.75f, 5f };

	float Steer(GameControlCenter g)
	{
		Racer p = g.playerCar; float x = p.XPosition, z = p.ZPosition;
		var obs = new List<Rect>();
		foreach (TrafficNpc t in NpcFactory.Singleton().currentTrafficNpcList) if (t != null) obs.Add(new Rect(t.XPosition, t.ZPosition, t.npcWidth, t.npcLength));
		var ch = NpcFactory.Singleton().currentChallenger;
		if (ch != null) obs.Add(new Rect(ch.XPosition, ch.ZPosition, ch.npcWidth, ch.npcLength));
		float best = -1e9f, target = x;
		foreach (float lane in lanes)
		{
			float gap = 100f; bool blocked = false;
			foreach (Rect v in obs)
			{
				float dz = v.y - z;
				if (Mathf.Abs(v.x - lane) < v.width * 0.5f + 1.3f && dz > -6f) gap = Mathf.Min(gap, dz);
				float lo = Mathf.Min(x, lane) - 1.3f, hi = Mathf.Max(x, lane) + 1.3f;
				if (v.x > lo && v.x < hi && Mathf.Abs(dz) < v.height * 0.5f + 3.5f && Mathf.Abs(v.x - lane) > 0.5f) blocked = true;
			}
			float score = gap - Mathf.Abs(lane - x) * 2f - (blocked ? 200f : 0f);
			if (score > best) { best = score; target = lane; }
		}
		return Mathf.Round(Mathf.Clamp((target - x) * 0.7f, -1f, 1f) * 4f) / 4f;
	}

	[Theory]
	[InlineData("TrackMode", "car5", 1, 90)]
	
	public void Probe(string mode, string car, int level, int n)
	{
		MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine, 1f, false, true);
		Main.Sington().GetUserData().nowcar = car;
		DataConfigure.Singleton().SetGameMode(GDEDataExtensions.TryGetCustom<GDEGameModeData>(mode));
		Main.Sington().nowModeLevel = level;
		DataConfigure.Singleton().LoadRacingScene();
		Run("frames 260", "axis Vertical 1");
		var script = new StringBuilder();
		float last = 0; int pending = 0;
		for (int i = 0; i < n * 5; i++)
		{
			var g = GameControlCenter.Singleton();
			if (g.currentGameState == GameState.Runing)
			{
				float s = Steer(g);
				if (s != last) { if (pending > 0) script.Append("frames " + pending + "\n"); pending = 0; script.Append("axis Horizontal " + s + "\n"); Run("axis Horizontal " + s); last = s; }
			}
			Run("frames 6"); pending += 6;
			if (i % 5 != 4) continue;
			var car1 = g.playerCar;
			var f = NpcFactory.Singleton(); var ch = f.currentChallenger;
			string extra = mode == "TrackMode" ? " idx=" + f.currentChallengeNpcIndex + " left=" + f.challengeLeftTime.ToString("f1") + " ch=" + (ch != null ? ch.name + " z=" + ch.ZPosition.ToString("f0") + " x=" + ch.XPosition.ToString("f1") + " kmh=" + ch.currentHourSpeed.ToString("f0") : "none") : "";
			o.WriteLine(i/5 + " z=" + car1.ZPosition.ToString("f0") + " x=" + car1.XPosition.ToString("f1") + " kmh=" + car1.currentHourSpeed.ToString("f0") + " lives=" + car1.performance.frameLifeCount + " st=" + g.currentGameState + " left=" + g.gamePlaymenu.drivingTimeLeft.ToString("f1") + " npc=" + f.currentTrafficNpcList.Count + extra);
		}
		o.WriteLine(script.ToString());
	}
}
