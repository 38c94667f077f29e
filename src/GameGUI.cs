/*
 * Runs the in-race touch HUD. Update turns touches on either boost gauge into
 * GameControl.isBoosted. OnGUI draws the coin popups and the crash result, then calls SetHUD,
 * which draws two identical boost gauges and two speedometers. AddDollars fills the static boost
 * counters, and SetHUD drains them while boosting. Each coin popup is a LeanTween animation whose
 * end, DollarsAnimFinished, may chain one bonus. While crashed, Update starts BikeCrashed every
 * frame; once the ragdoll settles or 10 s pass it sets ShowDialog, and OnGUI then saves the best
 * score and the coins.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameGUI : MonoBehaviour
{
	/// <summary>
	/// Shared by every label. fontSize and textColor are set before each draw, since the last
	/// setting carries over to the next label.
	/// </summary>
	public GUIStyle MainGUI;

	/// <summary>
	/// Screen width, read with h once in Start. Every HUD rect is built from these values, so a
	/// later resolution change leaves the rects where they were.
	/// </summary>
	[NonSerialized]
	private static int w;

	[NonSerialized]
	private static int h;

	private GameObject target;

	private GameObject Ragdoll;

	private bool ShowDialog;

	private bool MainDialog;

	private bool ShowHUD = true;

	/// <summary>
	/// Rigidbody speed truncated to an int; the meter labels it " Kmh" with no conversion.
	/// </summary>
	private int currentSpeed;

	private Texture BoostBtnTex;

	private Texture BoostBtnSelectedTex;

	private Texture BoostDotTex;

	private Texture BoostDot1Tex;

	private Texture SliderBG;

	private Texture SpeedMeterNeedle;

	private Texture SpeedMeterBackground;

	private Texture SpeedMeter;

	[NonSerialized]
	private static string BoostCountText = "0x";

	/// <summary>
	/// Dollars collected toward the next boost bar; reset to 0 once it reaches 4, dropping any
	/// excess.
	/// </summary>
	[NonSerialized]
	private static int DollarsCount;

	/// <summary>
	/// Lit dots on each gauge, from 0 to 6.
	/// </summary>
	[NonSerialized]
	private static int BoostBars;

	/// <summary>
	/// Boost bars banked, capped at 594 by AddDollars. It sets the multiplier text and decides
	/// whether SetHUD calls SetSpeedLimits.
	/// </summary>
	[NonSerialized]
	private static int BoostBarsCount;

	private Rect BoostLabelRect;

	/// <summary>
	/// Both gauge rects are the boost touch areas and the GUI group origins, so the inner rects are
	/// relative to them.
	/// </summary>
	private Rect BoostHudRect;

	private Rect BoostHudRect2;

	private Rect BoostBtnRect;

	private Rect BoostDot1Rect;

	private Rect BoostDot2Rect;

	private Rect BoostDot3Rect;

	private Rect BoostDot4Rect;

	private Rect BoostDot5Rect;

	private Rect BoostDot6Rect;

	private Rect BoostDot1Rect2;

	private Rect BoostDot2Rect2;

	private Rect BoostDot3Rect2;

	private Rect BoostDot4Rect2;

	private Rect BoostDot5Rect2;

	private Rect BoostDot6Rect2;

	private Rect BoostBtnTexRect;

	public Text Coin;

	public Text Coin2;

	public Text LFCurrCoin;

	public Text LF_TotalCoin;

	private GameObject mainCamera;

	private CameraSmoothFollow cameraScript;

	/// <summary>
	/// Time.time of the first BikeCrashed call. CrashTimeNoted keeps later calls from moving it, so
	/// the 10 s limit counts from the crash.
	/// </summary>
	private float StartTime;

	private bool CrashTimeNoted;

	/// <summary>
	/// Starts the popup tweens on the next OnGUI. DrawDollarsLabel keeps the labels drawn until a
	/// tween ends. BonusShowed stops a bonus popup from granting another bonus, and each AddDollars
	/// clears it.
	/// </summary>
	private bool ShowDollarsPopup;

	private bool DrawDollarsLabel;

	private bool BonusShowed;

	private string DollarsToDisplay;

	/// <summary>
	/// DollarRect and DollarRect4 are start positions and DollarRect3 and DollarRect6 are targets.
	/// DollarRect2 and DollarRect5 are the copies that the tweens move and fade.
	/// </summary>
	private LTRect DollarRect;

	private LTRect DollarRect2;

	private LTRect DollarRect3;

	private LTRect DollarRect4;

	private LTRect DollarRect5;

	private LTRect DollarRect6;

	public AudioClip PickCoinAudio;

	/// <summary>
	/// Counts boosted steps. SetHUD adds one in each gauge group, so two per call, and a bar drains
	/// every 25 calls.
	/// </summary>
	private int timeCount;

	/// <summary>
	/// Lets the crash result set isLevelFailed and add the coins to the saved total a single time,
	/// since OnGUI repeats that block on every call.
	/// </summary>
	private bool once = true;

	public virtual void Start()
	{
		GameGUI.w = Screen.width;
		GameGUI.h = Screen.height;
		// Time.timeScale is global and BikeCrashed slows it to 0.5, so it is reset for each new
		// run.
		Time.timeScale = 1f;
		// The boost counters are static and outlive the level's reload, so each run starts empty.
		GameGUI.BoostCountText = "0x";
		GameGUI.DollarsCount = 0;
		GameGUI.BoostBars = 0;
		GameGUI.BoostBarsCount = 0;
		// The player object is found by the name in GameControl.PlayerBike. It must exist here,
		// since Update reads its rigidbody every frame.
		this.target = GameObject.Find(GameControl.PlayerBike);
		this.SpeedMeterNeedle = (Resources.Load("nidle") as Texture);
		this.SpeedMeter = (Resources.Load("metter") as Texture);
		this.SpeedMeterBackground = this.SpeedMeter;
		// Example at w=1000, h=600: x = 1000 - 760 = 240, y = 600 - 340 = 260, size 250 by 280.
		// BoostHudRect2 sits at x 740.
		this.BoostHudRect = new Rect(GameGUI.w - 0.76f * GameGUI.w, GameGUI.h - 0.34f * GameGUI.w, 0.25f * GameGUI.w, 0.28f * GameGUI.w);
		// Example at w=1000: gaugeWidth is 250, so the label sits at x 195 and the button at (191,
		// 215).
		int gaugeWidth = (int)this.BoostHudRect.width;
		// Inner rects are relative to the group and scale off the gauge width alone.
		this.BoostLabelRect = new Rect(0.78f * gaugeWidth, gaugeWidth * 0.01f, 0.12f * gaugeWidth, 0.11f * gaugeWidth);
		this.BoostBtnTexRect = new Rect(0.72f * gaugeWidth, gaugeWidth * 0.12f, 0.2f * gaugeWidth, 0.85f * gaugeWidth);
		this.BoostBtnRect = new Rect(0.765f * gaugeWidth, 0.86f * gaugeWidth, 0.11f * gaugeWidth, 0.08f * gaugeWidth);
		// Dots stack upward by 0.11 gaugeWidth each, with dot 1 lowest at 0.73 and dot 6 highest
		// at 0.18, so the column fills from the bottom.
		this.BoostDot1Rect = new Rect(0.785f * gaugeWidth, 0.73f * gaugeWidth, 0.065f * gaugeWidth, 0.1f * gaugeWidth);
		this.BoostDot2Rect = new Rect(0.785f * gaugeWidth, 0.62f * gaugeWidth, 0.065f * gaugeWidth, 0.1f * gaugeWidth);
		this.BoostDot3Rect = new Rect(0.785f * gaugeWidth, 0.51f * gaugeWidth, 0.065f * gaugeWidth, 0.1f * gaugeWidth);
		this.BoostDot4Rect = new Rect(0.785f * gaugeWidth, 0.4f * gaugeWidth, 0.065f * gaugeWidth, 0.1f * gaugeWidth);
		this.BoostDot5Rect = new Rect(0.785f * gaugeWidth, 0.29f * gaugeWidth, 0.065f * gaugeWidth, 0.1f * gaugeWidth);
		this.BoostDot6Rect = new Rect(0.785f * gaugeWidth, 0.18f * gaugeWidth, 0.065f * gaugeWidth, 0.1f * gaugeWidth);
		this.BoostHudRect2 = new Rect(GameGUI.w - 0.26f * GameGUI.w, GameGUI.h - 0.34f * GameGUI.w, 0.25f * GameGUI.w, 0.28f * GameGUI.w);
		this.BoostBtnTex = (Resources.Load("Boost") as Texture);
		this.BoostBtnSelectedTex = (Resources.Load("BoostSelected") as Texture);
		this.BoostDot1Tex = (Resources.Load("BoostDot1") as Texture);
		this.SliderBG = (Resources.Load("SliderBG") as Texture);
		this.mainCamera = GameObject.Find("Camera");
		this.cameraScript = (CameraSmoothFollow)this.mainCamera.transform.GetComponent("CameraSmoothFollow");
		// Each popup starts at half screen height and rises to 0.3 h. The left pair is at x 0.25 w
		// and the right pair at 0.75 w.
		this.DollarRect = new LTRect(0.25f * GameGUI.w, 0.5f * GameGUI.h, 0.2f * GameGUI.w, 0.1f * GameGUI.w);
		this.DollarRect2 = new LTRect(0.25f * GameGUI.w, 0.5f * GameGUI.h, 0.2f * GameGUI.w, 0.1f * GameGUI.w);
		this.DollarRect3 = new LTRect(0.25f * GameGUI.w, 0.3f * GameGUI.h, 0.2f * GameGUI.w, 0.1f * GameGUI.w);
		this.DollarRect4 = new LTRect(0.75f * GameGUI.w, 0.5f * GameGUI.h, 0.2f * GameGUI.w, 0.1f * GameGUI.w);
		this.DollarRect5 = new LTRect(0.75f * GameGUI.w, 0.5f * GameGUI.h, 0.2f * GameGUI.w, 0.1f * GameGUI.w);
		this.DollarRect6 = new LTRect(0.75f * GameGUI.w, 0.3f * GameGUI.h, 0.2f * GameGUI.w, 0.1f * GameGUI.w);
	}

	public virtual void Update()
	{
		// While crashed, a new BikeCrashed coroutine starts every frame. Each instance checks
		// once, so the check repeats frame by frame.
		if (GameControl.GetInstance().isCrashed)
		{
			base.StartCoroutine_Auto(this.BikeCrashed());
		}
		this.currentSpeed = (int)this.target.rigidbody.velocity.magnitude;
		Touch[] touches = Input.touches;
		int i = 0;
		while (i < touches.Length)
		{
			// Any active touch inside either gauge sets the flag, and any ended or cancelled touch
			// clears it wherever it was. Later touches in the array win, and a frame with no
			// touches leaves the flag as it was.
			if (touches[i].phase != TouchPhase.Ended && touches[i].phase != TouchPhase.Canceled)
			{
				// Touch y grows upward and GUI y grows downward, so y is flipped before the rect
				// test.
				Vector2 guiPosition = new Vector2(touches[i].position.x, Screen.height - touches[i].position.y);
				if (this.BoostHudRect.Contains(guiPosition) || this.BoostHudRect2.Contains(guiPosition))
				{
					GameControl.isBoosted = true;
				}
			}
			else
			{
				if (touches[i].phase == TouchPhase.Ended || touches[i].phase == TouchPhase.Canceled)
				{
					GameControl.isBoosted = false;
				}
			}
			i++;
		}
	}

	/// <summary>
	/// Each call calls AddScore once and adds the coins. Every 4 dollars make one bar:
	/// BoostBarsCount rises to its cap, while BoostBars steps from 1 to 6 and the fill after 6
	/// wraps it to 0.
	/// </summary>
	public virtual void AddDollars(int dollars)
	{
		GameControl.GetInstance().AddScore();
		GameControl.GetInstance().AddCoins(dollars);
		GameGUI.DollarsCount += dollars;
		// Excess is dropped: 3 dollars then 2 reach 5, and the count resets to 0.
		if (GameGUI.DollarsCount >= 4)
		{
			GameGUI.DollarsCount = 0;
			if (GameGUI.BoostBarsCount < 594)
			{
				GameGUI.BoostBarsCount++;
			}
			if (GameGUI.BoostBars < 6)
			{
				GameGUI.BoostBars++;
			}
			else
			{
				GameGUI.BoostBars = 0;
			}
			if (GameGUI.BoostBarsCount > 6)
			{
				// Example: 1 to 6 bars give "1x", 7 gives 7/6 + 1 = 2, so "2x", and 12 gives "3x".
				int multiplier = GameGUI.BoostBarsCount / 6 + 1;
				GameGUI.BoostCountText = RuntimeServices.op_Addition(multiplier, "x");
			}
			else
			{
				if (GameGUI.BoostBarsCount > 0 && GameGUI.BoostBarsCount <= 6)
				{
					GameGUI.BoostCountText = "1x";
				}
			}
		}
		// Shows as "+N$". Clearing BonusShowed lets the popup that ends next grant a bonus.
		this.DollarsToDisplay = RuntimeServices.op_Addition(RuntimeServices.op_Addition("+", dollars), "$");
		this.DrawDollarsLabel = true;
		this.ShowDollarsPopup = true;
		this.BonusShowed = false;
		this.mainCamera.audio.PlayOneShot(this.PickCoinAudio);
	}

	public virtual System.Collections.IEnumerator BikeCrashed()
	{
		if (!this.CrashTimeNoted)
		{
			this.StartTime = Time.time;
			this.CrashTimeNoted = true;
		}
		// The first call only locates the ragdoll child named for the bike, and the check runs
		// from the next frame. A bike name that matches none leaves Ragdoll null, so each call
		// just retries the lookup.
		if (this.Ragdoll == null)
		{
			if (GameControl.PlayerBike == "HayabusaBike")
			{
				this.Ragdoll = GameObject.Find("HayabusaRagdoll(Clone)/bike_riding_char_Reference");
			}
			else if (GameControl.PlayerBike == "HayabusaBikeBlue")
			{
				this.Ragdoll = GameObject.Find("HayabusaFemaleRagdoll(Clone)/ridergirl_character_Reference");
			}
			else if (GameControl.PlayerBike == "HarleyVRodDef")
			{
				this.Ragdoll = GameObject.Find("OutlawBikerRagdoll(Clone)/outlawbiker_character_Reference");
			}
			else if (GameControl.PlayerBike == "HarleyVRodRed")
			{
				this.Ragdoll = GameObject.Find("OutlawHelmetRagdoll(Clone)/outlawbiker_character_Reference");
			}
		}
		else
		{
			// A settled ragdoll waits 2 s of scaled time, then time slows to half, the dialog
			// shows and all audio pauses. Since an instance starts each frame, several may pass
			// this wait and repeat the same assignments.
			if (this.Ragdoll.transform.rigidbody.velocity.magnitude < 1f)
			{
				yield return new WaitForSeconds(2f);
				Time.timeScale = 0.5f;
				this.ShowDialog = true;
				AudioListener.pause = true;
				yield break;
			}
			// A ragdoll still moving 10 s after the crash shows the dialog without the wait.
			if (this.Ragdoll.transform.rigidbody.velocity.magnitude >= 1f && Time.time - this.StartTime > 10f)
			{
				Time.timeScale = 0.5f;
				this.ShowDialog = true;
				AudioListener.pause = true;
			}
		}
	}

	public virtual void DollarsAnimFinished()
	{
		// Puts the moved, faded copies back at the start rects, so the next popup starts fresh.
		this.DollarRect2 = new LTRect(this.DollarRect.rect.x, this.DollarRect.rect.y, this.DollarRect.rect.width, this.DollarRect.rect.height);
		this.DollarRect5 = new LTRect(this.DollarRect4.rect.x, this.DollarRect4.rect.y, this.DollarRect4.rect.width, this.DollarRect4.rect.height);
		this.DrawDollarsLabel = false;
		// The score must be exactly 20, 30, 50, 70 or 100 when the popup ends, for 10, 10, 20, 25
		// or 50 dollars. BonusDollars sets BonusShowed, so the end of the bonus popup grants
		// nothing more.
		if (GameControl.score == 20 && !this.BonusShowed)
		{
			this.BonusDollars(10);
		}
		else
		{
			if (GameControl.score == 30 && !this.BonusShowed)
			{
				this.BonusDollars(10);
			}
			else
			{
				if (GameControl.score == 50 && !this.BonusShowed)
				{
					this.BonusDollars(20);
				}
				else
				{
					if (GameControl.score == 70 && !this.BonusShowed)
					{
						this.BonusDollars(25);
					}
					else
					{
						if (GameControl.score == 100 && !this.BonusShowed)
						{
							this.BonusDollars(50);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds coins only, with no score or boost progress, and reuses the popup through
	/// ShowDollarsPopup.
	/// </summary>
	public virtual void BonusDollars(int dollars)
	{
		this.BonusShowed = true;
		GameControl.GetInstance().AddCoins(dollars);
		this.DollarsToDisplay = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Bonus ", dollars), "$");
		this.DrawDollarsLabel = true;
		this.ShowDollarsPopup = true;
	}

	public virtual void OnGUI()
	{
		// The labels are drawn on each call while DrawDollarsLabel holds, at the moving rects.
		if (this.DrawDollarsLabel)
		{
			this.MainGUI.fontSize = 60;
			this.MainGUI.normal.textColor = Color.yellow;
			GUI.Label(this.DollarRect2.rect, this.DollarsToDisplay, this.MainGUI);
			GUI.Label(this.DollarRect5.rect, this.DollarsToDisplay, this.MainGUI);
			// The tweens are started once for each popup. Only the first alpha tween calls
			// DollarsAnimFinished: a second call would hide the bonus popup that the first opens.
			if (this.ShowDollarsPopup)
			{
				LeanTween.move(this.DollarRect2, new Vector2(this.DollarRect3.rect.x, this.DollarRect3.rect.y), 1f).setEase(LeanTweenType.easeOutQuad);
				LeanTween.alpha(this.DollarRect2, 0f, 1f).setOnComplete(new Action(this.DollarsAnimFinished));
				LeanTween.move(this.DollarRect5, new Vector2(this.DollarRect6.rect.x, this.DollarRect6.rect.y), 1f).setEase(LeanTweenType.easeOutQuad);
				LeanTween.alpha(this.DollarRect5, 0f, 1f);
				this.ShowDollarsPopup = false;
			}
		}
		// Full opacity for everything drawn after the popup.
		Color color = GUI.color;
		color.a = 1f;
		GUI.color = color;
		if (this.ShowDialog)
		{
			// Once the crash dialog is up, the HUD is no longer drawn, but this block still runs
			// on every call.
			this.ShowHUD = false;
			int bestScore = 0;
			int score = GameControl.score;
			// If no best score is stored yet, the current score is saved and bestScore stays 0. The
			// check below then rewrites the same value.
			if (PlayerPrefs.HasKey(GameControl.BEST_SCORE_KEY))
			{
				bestScore = PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY);
			}
			else
			{
				PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY, GameControl.score);
				PlayerPrefs.Save();
			}
			this.MainDialog = true;
			if (this.MainDialog)
			{
				if (bestScore < score)
				{
					PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY, score);
				}
				if (this.once)
				{
					this.once = false;
					PlayerPrefs.SetInt("isLevelFailed", 1);
					PlayerPrefs.Save();
					this.SaveCoins();
				}
			}
		}
		// A missing "isPaused" key reads as 0, so the HUD is drawn.
		if (this.ShowHUD && PlayerPrefs.GetInt("isPaused") == 0)
		{
			this.SetHUD();
		}
	}

	public virtual void SaveCoins()
	{
		// Adds this run's GameControl.coins to the stored total. A second call would add them
		// again, and the once flag in OnGUI stops that.
		int totalCoins = GameControl.coins + PlayerPrefs.GetInt(GameControl.COINS_KEY);
		PlayerPrefs.SetInt(GameControl.COINS_KEY, totalCoins);
		PlayerPrefs.Save();
		// LFCurrCoin shows the score, not the coins of the run.
		this.LFCurrCoin.text = GameControl.score.ToString();
		this.LF_TotalCoin.text = totalCoins.ToString();
		MonoBehaviour.print(GameControl.COINS_KEY);
	}

	/// <summary>
	/// Toggles between the default chase view (height 5, distance 10, TransformPosZ 0) and a close
	/// view set for each bike. A crash always selects the default. The test is an exact float match
	/// on 5, which the default branch assigns. For a bike not listed, only TransformPosZ changes,
	/// so each press takes the close branch again.
	/// </summary>
	public virtual void CameraBtn()
	{
		if (this.cameraScript.height == 5 && !GameControl.GetInstance().isCrashed)
		{
			if (GameControl.PlayerBike == "HayabusaBike" || GameControl.PlayerBike == "HayabusaBikeBlue")
			{
				this.cameraScript.height = 3.5f;
				this.cameraScript.distance = -0.5f;
			}
			else
			{
				if (GameControl.PlayerBike == "HarleyVRodDef" || GameControl.PlayerBike == "HarleyVRodRed")
				{
					this.cameraScript.height = 3.2f;
					this.cameraScript.distance = -0.1f;
				}
			}
			this.cameraScript.TransformPosZ = 50;
		}
		else
		{
			this.cameraScript.height = 5;
			this.cameraScript.distance = 10;
			this.cameraScript.TransformPosZ = 0;
		}
	}

	public virtual void SetHUD()
	{
		// Read once, so both gauge groups agree for this call.
		bool isBoosted = GameControl.isBoosted;
		this.Coin.text = GameControl.score.ToString();
		this.Coin2.text = GameControl.score.ToString();
		GUI.BeginGroup(this.BoostHudRect);
		this.MainGUI.normal.textColor = Color.white;
		this.MainGUI.fontSize = 30;
		GUI.Label(this.BoostLabelRect, GameGUI.BoostCountText, this.MainGUI);
		GUI.DrawTexture(this.BoostBtnTexRect, this.SliderBG);
		if (isBoosted)
		{
			GUI.DrawTexture(this.BoostBtnRect, this.BoostBtnSelectedTex);
			if (GameGUI.BoostBarsCount > 0)
			{
				// Called on each boosted call while any bar is banked, even with no dot lit.
				GameControl.SetSpeedLimits(0.5f);
			}
			this.timeCount++;
			// A lit dot costs one dot and one bar. With no dot lit and more than 6 bars, one bar
			// refills all 6 dots. Example: 8 bars with 2 dots drain to 6 bars and 0 dots and then
			// stop, leaving "1x".
			if (this.timeCount >= 50)
			{
				this.timeCount = 0;
				if (GameGUI.BoostBars > 0)
				{
					GameGUI.BoostBarsCount--;
					GameGUI.BoostBars--;
				}
				else
				{
					if (GameGUI.BoostBars == 0 && GameGUI.BoostBarsCount > 6)
					{
						GameGUI.BoostBarsCount--;
						GameGUI.BoostBars = 6;
					}
				}
				if (GameGUI.BoostBarsCount > 6)
				{
					int multiplier = GameGUI.BoostBarsCount / 6 + 1;
					GameGUI.BoostCountText = RuntimeServices.op_Addition(multiplier, "x");
				}
				else
				{
					if (GameGUI.BoostBarsCount > 0 && GameGUI.BoostBarsCount <= 6)
					{
						GameGUI.BoostCountText = "1x";
					}
					else
					{
						GameGUI.BoostCountText = "0x";
					}
				}
			}
		}
		else
		{
			GUI.DrawTexture(this.BoostBtnRect, this.BoostBtnTex);
		}
		// Dots light cumulatively: BoostBars 3 draws dots 1 to 3.
		if (GameGUI.BoostBars >= 1)
		{
			GUI.DrawTexture(this.BoostDot1Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 2)
		{
			GUI.DrawTexture(this.BoostDot2Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 3)
		{
			GUI.DrawTexture(this.BoostDot3Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 4)
		{
			GUI.DrawTexture(this.BoostDot4Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 5)
		{
			GUI.DrawTexture(this.BoostDot5Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 6)
		{
			GUI.DrawTexture(this.BoostDot6Rect, this.BoostDot1Tex);
		}
		GUI.EndGroup();
		// Uses the same inner rects, so the right gauge mirrors the left. Its boost block repeats
		// the drain step, adding a second timeCount step.
		GUI.BeginGroup(this.BoostHudRect2);
		this.MainGUI.normal.textColor = Color.white;
		this.MainGUI.fontSize = 30;
		GUI.Label(this.BoostLabelRect, GameGUI.BoostCountText, this.MainGUI);
		GUI.DrawTexture(this.BoostBtnTexRect, this.SliderBG);
		if (isBoosted)
		{
			GUI.DrawTexture(this.BoostBtnRect, this.BoostBtnSelectedTex);
			if (GameGUI.BoostBarsCount > 0)
			{
				GameControl.SetSpeedLimits(0.5f);
			}
			this.timeCount++;
			if (this.timeCount >= 50)
			{
				this.timeCount = 0;
				if (GameGUI.BoostBars > 0)
				{
					GameGUI.BoostBarsCount--;
					GameGUI.BoostBars--;
				}
				else
				{
					if (GameGUI.BoostBars == 0 && GameGUI.BoostBarsCount > 6)
					{
						GameGUI.BoostBarsCount--;
						GameGUI.BoostBars = 6;
					}
				}
				if (GameGUI.BoostBarsCount > 6)
				{
					int multiplier = GameGUI.BoostBarsCount / 6 + 1;
					GameGUI.BoostCountText = RuntimeServices.op_Addition(multiplier, "x");
				}
				else
				{
					if (GameGUI.BoostBarsCount > 0 && GameGUI.BoostBarsCount <= 6)
					{
						GameGUI.BoostCountText = "1x";
					}
					else
					{
						GameGUI.BoostCountText = "0x";
					}
				}
			}
		}
		else
		{
			GUI.DrawTexture(this.BoostBtnRect, this.BoostBtnTex);
		}
		if (GameGUI.BoostBars >= 1)
		{
			GUI.DrawTexture(this.BoostDot1Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 2)
		{
			GUI.DrawTexture(this.BoostDot2Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 3)
		{
			GUI.DrawTexture(this.BoostDot3Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 4)
		{
			GUI.DrawTexture(this.BoostDot4Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 5)
		{
			GUI.DrawTexture(this.BoostDot5Rect, this.BoostDot1Tex);
		}
		if (GameGUI.BoostBars >= 6)
		{
			GUI.DrawTexture(this.BoostDot6Rect, this.BoostDot1Tex);
		}
		GUI.EndGroup();
		if (PlayerPrefs.GetInt("isPaused") == 0)
		{
			// Meter group at (0.02 w, 0.11 h). Its pixel size is fixed, so unlike the gauges it
			// does not scale with the screen.
			GUI.BeginGroup(new Rect(0.02f * GameGUI.w, 0.11f * GameGUI.h, 250f, 200f));
			Rect position = new Rect(0f, 0f, 200f, 180f);
			GUI.DrawTexture(position, this.SpeedMeterBackground);
			this.MainGUI.fontSize = 22;
			this.MainGUI.normal.textColor = Color.white;
			GUI.Label(new Rect(72f, 150f, 100f, 100f), RuntimeServices.op_Addition(this.currentSpeed.ToString(), " Kmh"), this.MainGUI);
			Rect screenRect = new Rect(94f, 25f, 16f, 80f);
			Vector2 pivot = new Vector2(99.5f, 99.5f);
			// The needle turns speed * 0.78 - 140 degrees about the pivot: speed 0 gives -140, 100
			// gives -62 and 180 gives 0.4.
			GUIUtility.RotateAroundPivot(this.currentSpeed * 0.78f - 140f, pivot);
			// The saved matrix already holds the rotation, so restoring it does not undo it. The
			// identity reset below clears it before the second meter.
			Matrix4x4 matrix = GUI.matrix;
			GUI.DrawTexture(screenRect, this.SpeedMeterNeedle);
			GUI.matrix = matrix;
			GUI.EndGroup();
			GUI.matrix = Matrix4x4.identity;
			// Second meter at 0.52 w, with the same layout.
			GUI.BeginGroup(new Rect(0.52f * GameGUI.w, 0.11f * GameGUI.h, 250f, 200f));
			Rect position2 = new Rect(0f, 0f, 200f, 180f);
			GUI.DrawTexture(position2, this.SpeedMeterBackground);
			this.MainGUI.fontSize = 22;
			this.MainGUI.normal.textColor = Color.white;
			GUI.Label(new Rect(72f, 150f, 100f, 100f), RuntimeServices.op_Addition(this.currentSpeed.ToString(), " Kmh"), this.MainGUI);
			Rect screenRect2 = new Rect(94f, 25f, 16f, 80f);
			Vector2 pivot2 = new Vector2(99.5f, 99.5f);
			GUIUtility.RotateAroundPivot(this.currentSpeed * 0.78f - 140f, pivot2);
			Matrix4x4 matrix2 = GUI.matrix;
			GUI.DrawTexture(screenRect2, this.SpeedMeterNeedle);
			GUI.matrix = matrix2;
			GUI.EndGroup();
		}
	}
}
