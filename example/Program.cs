// The start: it does the engine's part for the game's scripts (the scenes, the frame loop, the
// screen's touches) and plays a ride from lines typed on standard input; README.md lists them.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	private static GameGUI gui;

	private static GameObject camera;

	private static int frame;

	public static void Main()
	{
		// Parsing and printing use the invariant culture, so "12.7" reads as twelve point seven
		// and numbers print with a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The HUD lays itself out from this 1280 by 720 screen, and the positions that the tests
		// expect assume it.
		Screen.width = 1280;
		Screen.height = 720;
		// The menu is in the scene before any line is read, so the frame that runs after each bike
		// line can pick up the saved choice.
		new GameObject("Menu").AddComponent<PlayerSelector>();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A "#" marks a comment only when it stands alone as a word. A line that lacks a
			// number it needs throws and ends the run.
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0 || word[0] == "#")
			{
				continue;
			}
			if (word[0] == "bike")
			{
				// Each bike line saves the choice, then runs and prints one frame, so it adds one
				// block to the output.
				PlayerPrefs.SetInt("playerBike", int.Parse(word[1]));
				Program.Frames(1);
				continue;
			}
			// The first line that is neither a bike line nor a comment loads the ride, and the
			// bike object takes the name chosen by then. A non-null gui marks the ride as loaded.
			if (Program.gui == null)
			{
				Program.LoadRide();
			}
			switch (word[0])
			{
				case "speed":
					// Speed is set along z, the road's axis. Engine.Frame then moves the bike by
					// velocity times deltaTime, so speed 6 for 300 frames puts it at z 30.
					GameObject.Find(GameControl.PlayerBike).rigidbody.velocity = new Vector3(0f, 0f, float.Parse(word[1]));
					break;
				case "touch":
					// A new touch starts as Began and joins any touches already held. Frame turns
					// it Stationary after the next frame, and it stays held until a lift line.
					Input.touches = Input.touches.Append(new Touch { phase = TouchPhase.Began, position = new Vector2(float.Parse(word[1]), float.Parse(word[2])) }).ToArray();
					break;
				case "lift":
					// Every held touch ends at once. The next frame still sees them as Ended, and
					// then Frame drops them.
					for (int i = 0; i < Input.touches.Length; i++)
					{
						Input.touches[i].phase = TouchPhase.Ended;
					}
					break;
				case "coin":
					Program.gui.AddDollars(int.Parse(word[1]));
					break;
				case "camera":
					Program.gui.CameraBtn();
					break;
				case "pause":
				case "resume":
					// Pausing only sets the saved flag that the scripts read. No frame runs and
					// nothing prints.
					PlayerPrefs.SetInt("isPaused", word[0] == "pause" ? 1 : 0);
					break;
				case "crash":
					Program.Crash(word[1], float.Parse(word[2]));
					break;
				case "frames":
					Program.Frames(int.Parse(word[1]));
					break;
				default:
					Console.WriteLine("unknown line: " + line);
					break;
			}
		}
	}

	// The ride's scene: the chosen bike, the camera and the HUD, and its first frame, which
	// starts them.
	private static void LoadRide()
	{
		new GameObject(GameControl.PlayerBike).AddComponent<Rigidbody>();
		Program.camera = new GameObject("Camera");
		// Five up and ten back is where CameraSmoothFollow's default height and distance put the
		// camera for a bike at the origin, so the first frames don't swing it.
		Program.camera.transform.position = new Vector3(0f, 5f, -10f);
		Program.camera.AddComponent<CameraSmoothFollow>();
		// Print counts the clips this source has played as the coin sounds.
		Program.camera.AddComponent<AudioSource>();
		Program.gui = new GameObject("GUI").AddComponent<GameGUI>();
		Program.gui.MainGUI = new GUIStyle();
		Program.gui.Coin = new GameObject("Coin").AddComponent<Text>();
		Program.gui.Coin2 = new GameObject("Coin2").AddComponent<Text>();
		Program.gui.LFCurrCoin = new GameObject("LFCurrCoin").AddComponent<Text>();
		Program.gui.LF_TotalCoin = new GameObject("LF_TotalCoin").AddComponent<Text>();
		Program.gui.PickCoinAudio = new AudioClip { name = "coin" };
		// This frame runs Start on the new scripts but prints nothing. It still counts in frame
		// and in Time.time.
		Program.Frame();
	}

	// The bike's crash: the crash flag, and its ragdoll at the path given, moving at the speed given.
	private static void Crash(string path, float speed)
	{
		GameControl.GetInstance().isCrashed = true;
		Transform parent = null;
		// Each part of the path becomes an object under the one before: "A/B" makes A and a child
		// B, so GameObject.Find("A/B") reaches B.
		foreach (string name in path.Split('/'))
		{
			GameObject part = new GameObject(name);
			part.transform.parent = parent;
			parent = part.transform;
		}
		// Only the last part moves, and a speed of 0 leaves the ragdoll still.
		parent.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0f, 0f, speed);
	}

	/// <summary>
	/// Runs count frames and then prints one block. A count of 0 only prints.
	/// </summary>
	private static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Program.Frame();
		}
		Program.Print();
	}

	private static void Frame()
	{
		// Each frame lasts a sixtieth of a second before Time.timeScale, so 60 frames make one
		// second.
		Engine.Frame(1f / 60f);
		Program.frame++;
		// A touch that began is held from the next frame on; one that ended is gone.
		Input.touches = Input.touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
			.Select(t => new Touch { phase = TouchPhase.Stationary, position = t.position }).ToArray();
	}

	private static void Print()
	{
		Console.WriteLine("frame " + Program.frame + ", time " + Time.time.ToString("0.##") + ", bike " + GameControl.PlayerBike);
		if (Program.gui != null)
		{
			foreach (string drawn in GUI.drawn)
			{
				Console.WriteLine("  drew " + drawn);
			}
			Console.WriteLine("Coin " + Program.gui.Coin.text + ", boosted " + GameControl.isBoosted + ", score " + GameControl.score + ", coins " + GameControl.coins + ", speed limit " + GameControl.SpeedLimit);
			CameraSmoothFollow follow = Program.camera.GetComponent<CameraSmoothFollow>();
			Console.WriteLine("camera height " + follow.height + ", distance " + follow.distance + ", TransformPosZ " + follow.TransformPosZ + ", at " + Program.camera.transform.position + ", coin sounds " + Program.camera.audio.played.Count);
			// LFCurrCoin's text starts null, so this line prints only once the game has set it,
			// and the tests read that line as game over.
			if (Program.gui.LFCurrCoin.text != null)
			{
				Console.WriteLine("game over: LFCurrCoin " + Program.gui.LFCurrCoin.text + ", LF_TotalCoin " + Program.gui.LF_TotalCoin.text + ", best score " + PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY) + ", isLevelFailed " + PlayerPrefs.GetInt("isLevelFailed") + ", time scale " + Time.timeScale + ", audio paused " + AudioListener.pause);
			}
		}
		// The blank line ends the block, and the tests split the output on it.
		Console.WriteLine();
	}
}
