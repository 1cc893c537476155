/*
 * Feeds command lines to a Scene as the example program would and asserts on the console text it
 * writes and on object state. The constructor points Console.Out at a per-test buffer and Dispose
 * restores it; Run empties the buffer first so each call returns only its own output, and InOrder
 * checks fragments appear in sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the real scripts through the example's scene, as the engine would, and reads what the
/// stand-ins write: the messages that reach no receiver, LoadLevel, the ad, and the status lines.
/// </summary>
public class SceneTests : IDisposable {

	/// <summary>
	/// Three shots, each a ball entry and one frame, with scoreEnable sent between them; without
	/// it, repeated entries count once, as the once-per-shot test expects.
	/// </summary>
	static readonly string[] threeHits = { "enter Ball", "frames 1", "send scoreEnable", "enter Ball", "frames 1", "send scoreEnable", "enter Ball", "frames 1" };

	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	public SceneTests() {
		Console.SetOut(output);
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	/// <summary>Carries out the command lines and returns what the scene wrote while doing so.</summary>
	string Run(Scene scene, params string[] lines) {
		// Clearing drops the constructor's Start output and earlier runs.
		output.GetStringBuilder().Clear();
		foreach (string line in lines)
			Assert.True(scene.Command(line), line);
		return output.ToString();
	}

	static void InOrder(string text, params string[] parts) {
		int at = 0;
		foreach (string part in parts) {
			// Each search starts at the previous match's start, not its end, so two equal parts
			// can match one occurrence.
			at = text.IndexOf(part, at, StringComparison.Ordinal);
			Assert.True(at >= 0, part + " missing or out of order in:\n" + text);
		}
	}

	[Fact]
	public void BackSceneLoadsItsSceneOnEscapeOnly() {
		Scene scene = new Scene("Chantest");
		Assert.DoesNotContain("LoadLevel", Run(scene, "frames 10"));
		Assert.Contains("LoadLevel Menu", Run(scene, "key Escape", "frames 1"));
		Assert.DoesNotContain("LoadLevel", Run(scene, "frames 1"));
	}

	[Fact]
	public void CameraSweepsBetween120And230() {
		Scene scene = new Scene("Chantest");
		List<float> yaws = new List<float>();
		for (int i = 0; i < 400; i++) {
			scene.Frames(1);
			yaws.Add(scene.camera.transform.eulerAngles.y);
		}
		// Each end may be missed by up to 0.6 degrees.
		Assert.InRange(yaws.Max(), 229.4f, 230.6f);
		Assert.InRange(yaws.Min(), 119.4f, 120.6f);
		// The maximum coming first means the camera turns up from its starting 180; the next frame
		// after the minimum must be higher, so it turns back.
		int top = yaws.IndexOf(yaws.Max()), bottom = yaws.IndexOf(yaws.Min());
		Assert.True(top < bottom);
		Assert.True(yaws[bottom + 1] > yaws[bottom]);
	}

	[Fact]
	public void WallTurnsOnlyAroundYToFaceTheBall() {
		Scene scene = new Scene("Chantest");
		// From the wall at (0, 0, 9.15) the ball is offset (-5, 2, -5): yaw atan2(-5, -5) is -135,
		// wrapped to 225; x staying 0 despite the height means only yaw turns.
		Run(scene, "ball -5 2 4.15", "frames 1");
		Vector3 angles = scene.wall.transform.eulerAngles;
		Assert.Equal(0, angles.x);
		Assert.Equal(225, angles.y, 0.01);
		Assert.Equal(0, angles.z);
	}

	[Fact]
	public void ChantestThreeHitsClearTheLevelAndEachButtonWorks() {
		Scene scene = new Scene("Chantest");
		InOrder(Run(scene, threeHits), "objGame: GreenScore1", "objGame: GreenScore2", "objGame: GreenScore3");
		Assert.False(scene.canVax.activeSelf);
		// No clear panel during 70 frames after the hits, but one by 76: it appears between 1.4
		// and 1.52 seconds.
		Assert.DoesNotContain("LevelClear", Run(scene, "frames 70"));
		Assert.Contains("drew [LevelClear]", Run(scene, "frames 6"));

		// At 1280 by 800 the next-level button is at (510, 490), menu at (650, 490) and restart at
		// (800, 490).
		string next = Run(scene, "click 510 490", "frames 1");
		Assert.Contains("GkLevelUp: LevelUp", next);
		Assert.Contains("score 0 notScore 0 totalScored 0 totalNotScored 0 canVax on pauseObj on", next);

		Run(scene, threeHits);
		string restart = Run(scene, "frames 80", "click 800 490", "frames 1");
		InOrder(restart, "objGame: ResetScoreCounter", "GkLevelUp: LevelRestart", "score 0 notScore 0 totalScored 0 totalNotScored 0 canVax on pauseObj on");
		// The leading colon keeps the object name in "GkLevelUp: LevelRestart" from matching.
		Assert.DoesNotContain(": LevelUp", restart);

		Run(scene, threeHits);
		Assert.Contains("LoadLevel Menu", Run(scene, "frames 80", "click 650 490", "frames 1"));
	}

	[Fact]
	public void ChantestThreeMissesFailTheLevelAndAskForTheAd() {
		Scene scene = new Scene("Chantest");
		string misses = Run(scene, "send trueStory", "frames 1", "send trueStory", "frames 1", "send trueStory", "frames 1");
		InOrder(misses, "objGame: RedScore1", "objGame: RedScore2", "objGame: RedScore3", "AdManager: interstitial asked for",
			"totalNotScored 3 canVax off pauseObj off drew [LevelFailed]");
	}

	[Fact]
	public void ChantestCountsOnlyABallOncePerShot() {
		Scene scene = new Scene("Chantest");
		// A collider with another tag changes no count.
		Assert.Contains("score 0 notScore 0 totalScored 0", Run(scene, "enter Wall", "frames 1"));
		Assert.Contains("score 1 notScore 1 totalScored 1", Run(scene, "enter Ball", "enter Ball", "frames 1", "enter Ball", "frames 1"));
	}

	[Fact]
	public void DontMissChantestOneHitClearsAndOneMissFails() {
		Scene hit = new Scene("DontMissChantest");
		InOrder(Run(hit, "enter Ball", "frames 80"), "objGame: GreenScore1", "canVax off pauseObj off drew [LevelClear]");

		Scene miss = new Scene("DontMissChantest");
		InOrder(Run(miss, "send trueStory", "frames 1"), "objGame: RedScore1", "AdManager: interstitial asked for",
			"canVax off pauseObj off drew [LevelFailed]");
	}

	[Fact]
	public void AutoResizeScalesTheButtonsToTheScreen() {
		Scene scene = new Scene("Chantest");
		Run(scene, "screen 1920 1200");
		Run(scene, threeHits);
		// At 1920 by 1200 the buttons scale by 1.5, so menu moves from (650, 490) to (975, 735)
		// and the old point misses.
		Assert.DoesNotContain("LoadLevel", Run(scene, "frames 80", "click 650 490", "frames 1"));
		Assert.Contains("LoadLevel Menu", Run(scene, "click 975 735", "frames 1"));
	}

	[Fact]
	public void GoalChantestHitsMarkTheirSlotsAndTheClearPanelStays() {
		Scene scene = new Scene("GoalChantest");
		string hits = Run(scene, threeHits);
		InOrder(hits, "objGame: GreenScore1", "objGame: GreenScore2", "objGame: GreenScore3");
		Assert.DoesNotContain("RedScore", hits);
		Assert.DoesNotContain("LevelClear", Run(scene, "frames 70"));
		Run(scene, "frames 6");
		// 150 more frames, 3 seconds, keep drawing LevelClear every frame.
		for (int i = 0; i < 150; i++)
			Assert.Contains("drew [LevelClear]", Run(scene, "frames 1"));
	}

	[Fact]
	public void GoalChantestAMissBetweenHitsMarksItsOwnSlot() {
		Scene scene = new Scene("GoalChantest");
		// Hit, scoreEnable, miss, hit: the miss marks slot 2, and after 100 frames nothing is
		// drawn and canVax stays on.
		string shots = Run(scene, "enter Ball", "frames 1", "send scoreEnable", "send trueStory", "frames 1", "enter Ball", "frames 100");
		InOrder(shots, "objGame: GreenScore1", "objGame: RedScore2", "objGame: GreenScore3", "totalScored 2 totalNotScored 1 canVax on pauseObj on drew []");
	}
}
