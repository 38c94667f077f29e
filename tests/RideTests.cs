/*
 * Drives the example program as a child process: each test writes input lines to its standard
 * input, reads the printed blocks back, and checks the draw records, counters, camera and
 * game-over lines that Print writes. PlayIn runs Example.dll in a given folder, so PlayerPrefs.txt
 * is read and written there, and it splits the output on the blank line after each block. Play
 * gives each run a new temporary folder, so saved values do not carry over between tests. One test
 * reuses a folder to check what a second run reads back. Block indices follow the input, because
 * each bike or frames line prints exactly one block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Each test plays a ride through the example, a fresh start in a folder of its own, with the
// lines that a player types.
public class RideTests
{
	/// <summary>
	/// The ragdoll path for bike 1, which the first test shows is HayabusaBike. Callers append the
	/// speed after the trailing space.
	/// </summary>
	private const string HayabusaRagdoll = "crash HayabusaRagdoll(Clone)/bike_riding_char_Reference ";

	// The blocks that the ride printed, one for each bike and frames line.
	private static string[] PlayIn(string folder, params string[] lines)
	{
		// Runs the built example that sits beside the test assembly, with the given folder as its
		// working directory.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			WorkingDirectory = folder
		};
		using (Process ride = Process.Start(start))
		{
			// Closing input after the last line makes ReadLine return null, so the program ends
			// and the exit code can be checked.
			ride.StandardInput.Write(string.Join("\n", lines) + "\n");
			ride.StandardInput.Close();
			string output = ride.StandardOutput.ReadToEnd();
			ride.WaitForExit();
			Assert.Equal(0, ride.ExitCode);
			// Because every block ends with a blank line, the last element of the split is empty.
			return output.Split("\n\n");
		}
	}

	private static string[] Play(params string[] lines)
	{
		return RideTests.PlayIn(Directory.CreateTempSubdirectory().FullName, lines);
	}

	private static string[] Repeat(string line, int count)
	{
		return Enumerable.Repeat(line, count).ToArray();
	}

	/// <summary>
	/// Matches by substring, so "texture Boost at" excludes BoostDot1 and BoostSelected. Items the
	/// HUD draws twice count as 2.
	/// </summary>
	private static int Count(string block, string drawn)
	{
		return block.Split('\n').Count(l => l.Contains("drew " + drawn));
	}

	[Fact]
	public void TheSavedChoiceChoosesTheBikeAndAnyOtherKeepsIt()
	{
		// blocks[4] shows that bike 7 leaves the bike chosen by bike 3 in place.
		string[] blocks = RideTests.Play("bike 0", "bike 1", "bike 2", "bike 3", "bike 7");
		Assert.Contains("bike HarleyVRodRed", blocks[0]);
		Assert.Contains("bike HayabusaBike", blocks[1]);
		Assert.Contains("bike HarleyVRodDef", blocks[2]);
		Assert.Contains("bike HayabusaBikeBlue", blocks[3]);
		Assert.Contains("bike HayabusaBikeBlue", blocks[4]);
	}

	[Fact]
	public void TheHudDrawsTwoGaugesAndTwoSpeedometersLaidOutFromTheScreen()
	{
		string block = RideTests.Play("bike 1", "frames 1")[1];
		Assert.Contains("drew label \"0x\" at (556.8, 288, 38.4, 35.2)", block);
		Assert.Contains("drew texture SliderBG at (1177.6, 323.2, 64, 272)", block);
		Assert.Equal(2, RideTests.Count(block, "texture Boost at"));
		Assert.Equal(2, RideTests.Count(block, "texture metter"));
		Assert.Equal(2, RideTests.Count(block, "texture nidle"));
	}

	[Fact]
	public void TheSpeedometersShowTheTruncatedSpeedAndTurnOnlyTheNeedles()
	{
		string block = RideTests.Play("bike 1", "speed 12.7", "frames 1")[1];
		Assert.Equal(2, RideTests.Count(block, "label \"12 Kmh\""));
		Assert.Contains("drew texture nidle at (119.6, 104.2, 16, 80) turned -130.64 about (125.1, 178.7)", block);
		Assert.Contains("drew texture nidle at (759.6, 104.2, 16, 80) turned -130.64 about (765.1, 178.7)", block);
		// The rect ending at the newline shows that no " turned" suffix follows, so the dial face
		// itself is not rotated.
		Assert.Contains("drew texture metter at (665.6, 79.2, 200, 180)\n", block);
	}

	[Fact]
	public void AFingerOnAGaugeBoostsUntilItLifts()
	{
		// blocks[0] is the bike line's frame. The lift ends the touch before the second frames
		// line.
		string[] blocks = RideTests.Play("bike 1", "touch 400 100", "frames 1", "lift", "frames 1");
		Assert.Contains("boosted True", blocks[1]);
		Assert.Contains("boosted False", blocks[2]);
	}

	[Fact]
	public void ATouchOutsideTheGaugesChangesNothing()
	{
		// Touches are never lifted here, so the touch at 1000,100 is still held in the third
		// block.
		string[] blocks = RideTests.Play("bike 1", "touch 100 100", "frames 1", "touch 1000 100", "frames 1", "touch 100 600", "frames 1");
		Assert.Contains("boosted False", blocks[1]);
		Assert.Contains("boosted True", blocks[2]);
		Assert.Contains("boosted True", blocks[3]);
	}

	[Fact]
	public void DollarsScoreAndFillABarEveryFourDroppingTheRest()
	{
		string block = RideTests.Play("bike 1", "coin 3", "coin 3", "coin 3", "frames 1")[1];
		Assert.Contains("Coin 3, boosted False, score 3, coins 9", block);
		Assert.Equal(2, RideTests.Count(block, "label \"1x\""));
		Assert.Equal(2, RideTests.Count(block, "texture BoostDot1"));
		Assert.Equal(2, RideTests.Count(block, "label \"+3$\""));
		Assert.Contains("coin sounds 3", block);
	}

	[Fact]
	public void TheMultiplierCountsRowsOfSixDotsWrapAndBarsStopAt594()
	{
		// 6 + 1 + 593 = 600 coin lines of 4 across three blocks. With no bike line, blocks[0]
		// follows the first six.
		string[] blocks = RideTests.Play(RideTests.Repeat("coin 4", 6).Concat(new[] { "frames 1", "coin 4", "frames 1" })
			.Concat(RideTests.Repeat("coin 4", 593)).Append("frames 1").ToArray());
		Assert.Equal(2, RideTests.Count(blocks[0], "label \"1x\""));
		Assert.Equal(12, RideTests.Count(blocks[0], "texture BoostDot1"));
		Assert.Equal(2, RideTests.Count(blocks[1], "label \"2x\""));
		Assert.Equal(0, RideTests.Count(blocks[1], "texture BoostDot1"));
		Assert.Equal(2, RideTests.Count(blocks[2], "label \"100x\""));
	}

	[Fact]
	public void ThePopupRisesWithEaseOutQuadAndAtScore20TheBonusIsPaidOnce()
	{
		// The blocks come after 1, 31, 62 and 124 frames. Coins stay at 30, twenty pickups plus
		// one bonus of 10, in both later blocks.
		string[] blocks = RideTests.Play(RideTests.Repeat("coin 1", 20).Concat(new[] { "frames 1", "frames 30", "frames 31", "frames 62" }).ToArray());
		Assert.Contains("drew label \"+1$\" at (320, 252, 256, 128)", blocks[1]);
		Assert.Contains("drew label \"Bonus 10$\"", blocks[2]);
		Assert.Contains("coins 30", blocks[2]);
		Assert.DoesNotContain("$\"", blocks[3]);
		Assert.Contains("coins 30", blocks[3]);
	}

	[Theory]
	[InlineData(30, 40)]
	[InlineData(50, 70)]
	[InlineData(70, 95)]
	[InlineData(100, 150)]
	[InlineData(21, 21)]
	public void OnlyTheBonusScoresPay(int pickups, int coins)
	{
		// The coins beyond one per pickup are the bonus: 30 pickups give 10 extra, 100 give 50
		// extra, and 21 give none.
		string block = RideTests.Play(RideTests.Repeat("coin 1", pickups).Append("frames 63").ToArray())[0];
		Assert.Contains("score " + pickups + ", coins " + coins + ",", block);
	}

	[Fact]
	public void BoostingSetsTheSpeedLimitAndDrainsABarEvery50GaugePasses()
	{
		// With no bike line, the blocks come after 24, 25 and 75 frames of holding the touch.
		string[] blocks = RideTests.Play("coin 4", "coin 4", "touch 400 100", "frames 24", "frames 1", "frames 50");
		Assert.Equal(2, RideTests.Count(blocks[0], "texture BoostSelected"));
		Assert.Equal(4, RideTests.Count(blocks[0], "texture BoostDot1"));
		Assert.Contains("speed limit 0.5", blocks[0]);
		Assert.Equal(3, RideTests.Count(blocks[1], "texture BoostDot1"));
		Assert.Equal(2, RideTests.Count(blocks[2], "label \"0x\""));
		Assert.Equal(0, RideTests.Count(blocks[2], "texture BoostDot1"));
	}

	[Fact]
	public void WithNoDotsLeftOneOfMoreThanSixBarsRefillsSixDots()
	{
		string block = RideTests.Play(RideTests.Repeat("coin 4", 7).Concat(new[] { "touch 400 100", "frames 26" }).ToArray())[0];
		Assert.Equal(2, RideTests.Count(block, "label \"1x\""));
		Assert.Equal(12, RideTests.Count(block, "texture BoostDot1"));
	}

	[Fact]
	public void ARagdollAtRestOpensTheDialogTwoSecondsLater()
	{
		// 120 frames is two seconds after the crash, and the five more frames cross that mark.
		string[] blocks = RideTests.Play("bike 1", RideTests.HayabusaRagdoll + "0.5", "frames 120", "frames 5");
		Assert.DoesNotContain("game over", blocks[1]);
		Assert.Contains("time scale 0.5, audio paused True", blocks[2]);
		Assert.DoesNotContain("drew", blocks[2]);
	}

	[Fact]
	public void ARagdollStillMovingEndsTheRunTenSecondsAfterTheCrash()
	{
		// 595 frames is just under ten seconds after the crash, and 605 is just over.
		string[] blocks = RideTests.Play("bike 1", RideTests.HayabusaRagdoll + "5", "frames 595", "frames 10");
		Assert.DoesNotContain("game over", blocks[1]);
		Assert.Contains("game over", blocks[2]);
	}

	[Fact]
	public void WithoutTheChosenBikesRagdollNoDialogOpens()
	{
		// 700 frames, more than eleven seconds, with a ragdoll path that is not bike 1's.
		string block = RideTests.Play("bike 1", "crash OutlawBikerRagdoll(Clone)/outlawbiker_character_Reference 0", "frames 700")[1];
		Assert.DoesNotContain("game over", block);
	}

	[Fact]
	public void GameOverAddsTheRunsCoinsToTheSavedTotalOnceAndKeepsTheBestScore()
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		// The same folder keeps PlayerPrefs.txt, so the second run starts from the saved total of
		// 20 and best score of 5.
		string[] blocks = RideTests.PlayIn(folder, RideTests.Repeat("coin 4", 5).Prepend("bike 1").Concat(new[] { RideTests.HayabusaRagdoll + "0", "frames 130", "frames 10" }).ToArray());
		Assert.Contains("game over: LFCurrCoin 5, LF_TotalCoin 20, best score 5, isLevelFailed 1", blocks[1]);
		Assert.Contains("LF_TotalCoin 20,", blocks[2]);
		string block = RideTests.PlayIn(folder, "bike 1", "coin 4", "coin 4", RideTests.HayabusaRagdoll + "0", "frames 130")[1];
		// 20 + 2 × 4 gives the total of 28, and the lower score of 2 leaves the best at 5.
		Assert.Contains("game over: LFCurrCoin 2, LF_TotalCoin 28, best score 5", block);
	}

	[Fact]
	public void TheCameraButtonTogglesTheCloseViewOfEachBikeAndTheCameraFollows()
	{
		// The bike stops at z 30 after 300 frames at speed 6. The camera closes 5% of the gap each
		// frame, so after 300 frames it prints at the wanted point: 30 + 0.5 in the close view and
		// 30 - 10 in the chase view.
		string[] blocks = RideTests.Play("bike 1", "speed 6", "frames 300", "speed 0", "camera", "frames 300", "camera", "frames 300");
		Assert.Contains("camera height 3.5, distance -0.5, TransformPosZ 50, at (0, 3.5, 30.5)", blocks[2]);
		Assert.Contains("camera height 5, distance 10, TransformPosZ 0, at (0, 5, 20)", blocks[3]);
		string block = RideTests.Play("bike 2", "camera", "frames 300")[1];
		Assert.Contains("camera height 3.2, distance -0.1, TransformPosZ 50, at (0, 3.2, 0.1)", block);
	}

	[Fact]
	public void AfterACrashTheCameraButtonAlwaysGoesBackToTheChaseView()
	{
		string[] blocks = RideTests.Play("bike 1", "camera", RideTests.HayabusaRagdoll + "5", "camera", "frames 1", "camera", "frames 1");
		Assert.Contains("camera height 5, distance 10, TransformPosZ 0", blocks[1]);
		Assert.Contains("camera height 5, distance 10, TransformPosZ 0", blocks[2]);
	}

	[Fact]
	public void WhilePausedTheHudIsNotDrawn()
	{
		// No bike line, so blocks[0] is the paused frame. Loading the ride first runs one unpaused
		// frame that prints nothing.
		string[] blocks = RideTests.Play("pause", "frames 1", "resume", "frames 1");
		Assert.DoesNotContain("drew", blocks[0]);
		Assert.Contains("drew texture metter", blocks[1]);
	}
}
