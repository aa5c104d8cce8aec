/*
 * Drives gameplay systems through the EngineHost frame loop: the preloader bar and its link, saved
 * progress across a restart, achievement awards and their saved progress, audio calls, touch
 * swipes and double taps, the FPS and speed labels, and ads. EngineHost.Reset acts as a restart;
 * values set through PlayerData or PlayerPrefs come back afterwards because preferences live in
 * the file EngineTest points PLAYERPREFS_FILE at. Most results are read from EngineHost.log,
 * AudioSource.played or guiText text rather than from the objects' fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PreloaderTests : EngineTest
{
	/// <summary>
	/// The last draw of a frame is taken as the bar's fill.
	/// </summary>
	static float FillWidth() { return EngineHost.drawn.Last().Rect.width; }

	[Fact]
	public void BarFillsDuringTheWaitThenFollowsTheDemoLoadAndTheFirstClickOpensTheLinkOnce()
	{
		// Registering Demo gives the asynchronous load a level to open; the font manager and an
		// empty SmartTexture2D let LoadGame draw.
		EngineHost.levels.Add("Demo");
		GameObject scene = new GameObject("Preloader");
		scene.AddComponent<AVFontManager>().FontList = new[] { new AVFont { Name = BuildSettings.MAIN_FONT_NAME, Size = 60 } };
		scene.AddComponent<LoadGame>().PreloaderTexture = new SmartTexture2D();

		// The fill after one second (60 frames at 1/60) is recorded; a press held two frames,
		// released, then held five seconds opens the link only once, and no level load starts
		// during that time.
		Frames(60);
		float afterOneSecond = FillWidth();
		Input.mouseButtonsHeld[0] = true;
		Frames(2);
		Input.mouseButtonsHeld[0] = false;
		Frames(1);
		Input.mouseButtonsHeld[0] = true;
		Frames(5 * 60);
		Assert.Equal(1, Logged("Application.OpenURL"));
		Assert.InRange(afterOneSecond, 1f, FillWidth() - 1f);
		Assert.Equal(0, Logged("LoadLevelAsync"));

		float lastFill = 0;
		// Frames run for up to 600 frames until the host reports a loaded level, keeping the last
		// fill, which must lie between 150 and 160; LoadGame is gone afterwards.
		for (int i = 0; i < 600 && EngineHost.loadedLevel == null; i++)
		{
			Frames(1);
			if (EngineHost.drawn.Count > 0) lastFill = FillWidth();
		}
		Assert.Equal("Demo", EngineHost.loadedLevel);
		Assert.InRange(lastFill, 150f, 160f);
		Assert.Null(Object.FindObjectOfType(typeof(LoadGame)));
	}
}

public class SavedProgressTests : EngineTest
{
	[Fact]
	public void ValuesSurviveARestartAndLoadSavedDataCopiesThemIntoPlay()
	{
		PlayerData.Coins = 1234;
		PlayerData.TripleValue = 3;
		PlayerData.Boost = 2;
		PlayerData.Sound = 0.25f;
		PlayerData.BestScore = 999.9f;

		// Reset drops runtime state but keeps the preferences file, so these values return;
		// BestScore comes back as 999, losing its fraction.
		EngineHost.Reset();

		Assert.Equal(999f, PlayerData.BestScore);
		// LoadSavedData copies the saved values into GameData's play fields.
		GameData.LoadSavedData();
		Assert.Equal(1234, GameData.CoinsToSpend);
		Assert.Equal(3, GameData.TripleValueLevel);
		Assert.Equal(2, GameData.BoostQuantity);
		Assert.Equal(0.25f, GameData.OptionSoundVolume);
	}

	[Fact]
	public void AFreshInstallPlaysWithTheDefaultOptions()
	{
		// With the preferences file deleted by EngineTest, defaults are expected: full sound and
		// music, sensitivity 0.5 and no coins.
		GameData.LoadSavedData();
		Assert.Equal(1f, GameData.OptionSoundVolume);
		Assert.Equal(1f, GameData.OptionMusicVolume);
		Assert.Equal(0.5f, GameData.OptionSensitivity);
		Assert.Equal(0, GameData.CoinsToSpend);
	}
}

public class AchievementTests : EngineTest
{
	/// <summary>
	/// Joined with an achievement's index in AchievementData.Achievements to form its PlayerPrefs
	/// key.
	/// </summary>
	const string Prefix = "0xB16B00B5";

	/// <summary>
	/// Gives -1 when no achievement has the title.
	/// </summary>
	static int Index(string title)
	{
		return System.Array.FindIndex(AchievementData.Achievements, a => a.Title == title);
	}

	[Fact]
	public void ReachingAGoalAwardsPostsTheNamedOnesAndProgressIsSaved()
	{
		// The award sound plays through the AudioManager's own AudioSource at full sound volume;
		// one frame lets the added components start.
		AudioManager audio = Add<AudioManager>();
		audio.MenuAchievement = new AudioClip("achievement");
		Add<MenuSysData>();
		GameData.OptionSoundVolume = 1f;
		Frames(1);
		AudioSource source = audio.GetComponent<AudioSource>();

		// Progress loaded at its goal awards nothing while loading, even after an earlier load.
		AchievementData.LoadAchievements();
		// Progress already at the goal when loaded, even on a second load, awards nothing.
		PlayerPrefs.SetInt(Prefix + Index("Quarter Way There"), 1);
		AchievementData.LoadAchievements();
		Frames(1);
		Assert.Equal(0, Logged("Quarter Way There"));
		Assert.Empty(source.played);

		// Reaching a goal of 1 awards on the next frame: one log line naming it, one posting the
		// link, and the sound played once.
		AchievementData.Achievements[Index("5K Runs You")].Progress = 1;
		Frames(1);
		Assert.Equal(1, Logged("5K Runs You achievement"));
		Assert.Equal(1, Logged("http://games.example/"));
		Assert.Equal(audio.MenuAchievement, source.played.Single().Key);

		// An achievement with a larger goal awards only on reaching it, and unnamed ones post nothing.
		AchievementData.Achievement poo = AchievementData.Achievements[Index("Bad Luck Brian")];
		// At 49 nothing plays; at 50 the sound plays a second time, but nothing is logged for this
		// title.
		poo.Progress = 49;
		Frames(1);
		Assert.Single(source.played);
		poo.Progress = 50;
		Frames(1);
		Assert.Equal(2, source.played.Count);
		Assert.Equal(0, Logged("Bad Luck Brian"));

		// Saved progress survives Reset: 50 and 1 as set, and 0 for an achievement never touched.
		AchievementData.SaveAchievements();
		EngineHost.Reset();
		Assert.Equal(50, PlayerPrefs.GetInt(Prefix + Index("Bad Luck Brian")));
		Assert.Equal(1, PlayerPrefs.GetInt(Prefix + Index("5K Runs You")));
		Assert.Equal(0, PlayerPrefs.GetInt(Prefix + Index("Baby Steps")));
	}
}

public class AudioTests : EngineTest
{
	[Fact]
	public void SoundsPlayAtTheSoundOptionVolumeAndMusicPlaysOnTheCamera()
	{
		// Music plays on the AudioSource of the object named Main Camera with a Camera; effects go
		// to the AudioSource on the AudioManager's object.
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		AudioSource cameraAudio = camera.AddComponent<AudioSource>();
		AudioManager audio = Add<AudioManager>();
		audio.MenuForward = new AudioClip("forward");
		audio.GranJump = new[] { new AudioClip("jump") };
		audio.MaleDeath = new[] { new AudioClip("death") };
		audio.MainMusic = new AudioClip("music");
		audio.AmbientNoise = new AudioClip("street");
		GameData.OptionSoundVolume = 0.5f;
		Frames(1);
		AudioSource source = audio.GetComponent<AudioSource>();

		// MenuBack has no clip, so its call adds nothing; each effect plays at the 0.5 sound
		// volume, and the money sound uses a separate source.
		AudioManager.PlayMenuForward();
		AudioManager.PlayMenuBack();
		AudioManager.PlayJump();
		AudioManager.PlayMaleDeath();
		Assert.Equal(new[] { "forward", "jump", "death" }, source.played.Select(p => p.Key.name));
		Assert.All(source.played, p => Assert.Equal(0.5f, p.Value));
		Assert.NotSame(source, audio.m_MoneyAudioSource);

		// A second PlayMainMusic is expected not to start the music again; ambient street noise
		// replaces the camera's clip and plays.
		AudioManager.PlayMainMusic();
		AudioManager.PlayMainMusic();
		Assert.Equal(new[] { "music" }, cameraAudio.played.Select(p => p.Key.name));
		AudioManager.PlayAmbientStreet();
		Assert.Equal(audio.AmbientNoise, cameraAudio.clip);
		Assert.True(cameraAudio.isPlaying);
	}
}

public class InputTests : EngineTest
{
	InputManager m_Input;
	readonly List<string> m_Events = new List<string>();

	/// <summary>
	/// Adds the manager, logs each event by name and runs one frame so it starts before any touch.
	/// </summary>
	void Start()
	{
		m_Input = Add<InputManager>();
		m_Input.TouchBegin += (s, t) => m_Events.Add("begin");
		m_Input.TouchMoved += (s, t) => m_Events.Add("moved");
		m_Input.TouchEnded += (s, t) => m_Events.Add("ended");
		m_Input.TouchSwipe += (s, swipe) => m_Events.Add(swipe.ToString());
		Frames(1);
	}

	void Touch(TouchPhase phase, float dx = 0, float dy = 0, int finger = 0, int taps = 1)
	{
		Input.touches = new[] { new Touch { fingerId = finger, phase = phase, deltaPosition = new Vector2(dx, dy), tapCount = taps } };
		Frames(1);
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// Starts the manager on first use, runs a whole began, moved and ended touch and keeps only
	/// swipe names.
	/// </summary>
	List<string> Swipes(params Vector2[] moves)
	{
		if (m_Input == null) Start();
		m_Events.Clear();
		Touch(TouchPhase.Began);
		foreach (Vector2 move in moves) Touch(TouchPhase.Moved, move.x, move.y);
		Touch(TouchPhase.Ended);
		return m_Events.Where(e => e != "begin" && e != "moved" && e != "ended").ToList();
	}

	[Fact]
	public void TouchesRaiseEventsAndADragRaisesOneSwipe()
	{
		// A move of 25 right and 10 down raises Right at once; the second move in the same touch
		// raises no further swipe.
		Start();
		Touch(TouchPhase.Began);
		Touch(TouchPhase.Moved, 25, -10);
		Assert.Equal(new[] { "begin", "moved", "Right" }, m_Events);
		Touch(TouchPhase.Moved, 25, 0);
		Touch(TouchPhase.Ended);
		Assert.Equal(new[] { "begin", "moved", "Right", "moved", "ended" }, m_Events);
	}

	[Theory]
	[InlineData(-25, 10, "Left")]
	[InlineData(5, 21, "Up")]
	[InlineData(5, -21, "Down")]
	[InlineData(25, 25, "Up")]
	[InlineData(20, 0, "")]
	public void TheLargerAxisPastItsThresholdGivesTheSwipe(float dx, float dy, string expected)
	{
		// Horizontal 25 counts but 20 does not, vertical 21 counts, and at (25, 25) the vertical
		// axis wins the tie.
		Assert.Equal(expected, string.Join(",", Swipes(new Vector2(dx, dy))));
	}

	[Fact]
	public void SmallDragsAddUpAndShortScreensLowerTheThresholds()
	{
		// Two moves of 12, each under the 20 that alone gives nothing, add up to 24 and give
		// Right; after Reset a 320x480 screen lowers the thresholds so 16 across and 11 up
		// suffice.
		Assert.Equal(new[] { "Right" }, Swipes(new Vector2(12, 0), new Vector2(12, 0)));

		EngineHost.Reset();
		SetScreen(320, 480);
		// Clearing m_Input makes Swipes add a new manager after the reset.
		m_Input = null;
		Assert.Equal(new[] { "Right" }, Swipes(new Vector2(16, 0)));
		Assert.Equal(new[] { "Up" }, Swipes(new Vector2(0, 11)));
	}

	[Fact]
	public void OnlyTheFirstFingerCounts()
	{
		Start();
		Touch(TouchPhase.Began, finger: 1);
		Touch(TouchPhase.Moved, 50, 0, finger: 1);
		Assert.Empty(m_Events);
	}

	[Fact]
	public void ADoubleTapIsReportedOnceUntilItsCountdownEnds()
	{
		Start();
		// tapCount 2 reports a double tap once; later checks give false, even at the ending touch,
		// until 30 frames (half a second) pass, after which a new double tap is reported.
		Touch(TouchPhase.Began, taps: 2);
		Assert.True(m_Input.HasDoubleTapped());
		Assert.False(m_Input.HasDoubleTapped());
		Touch(TouchPhase.Ended, taps: 2);
		Assert.False(m_Input.HasDoubleTapped());
		Frames(30);
		Touch(TouchPhase.Began, taps: 2);
		Assert.True(m_Input.HasDoubleTapped());
	}
}

public class CounterTests : EngineTest
{
	[Fact]
	public void FpsCounterWritesTheRateEveryHalfSecondAndSpeedCounterTheRunSpeed()
	{
		// After 20 frames, a third of a second, the label is still empty; by 40 frames it shows 60
		// FPS, and 30 frames at 1/30 second give 30 FPS.
		FPSCounter fps = Add<FPSCounter>();
		Frames(20);
		Assert.Equal("", fps.gameObject.guiText.text);
		Frames(20);
		Assert.Equal("60 FPS", fps.gameObject.guiText.text);
		Frames(30, 1f / 30f);
		Assert.Equal("30 FPS", fps.gameObject.guiText.text);

		// SpeedCounter writes GameData.PlayerRunSpeed to its label on the next frame.
		SpeedCounter speed = Add<SpeedCounter>();
		GameData.PlayerRunSpeed = 1.5f;
		Frames(1);
		Assert.Equal("Speed: 1.5", speed.gameObject.guiText.text);
	}
}

public class AdTests : EngineTest
{
	[Fact]
	public void AHouseAdShowsItsImageAndAPressOpensItsUrlAndClosesTheFullScreenAd()
	{
		// The image comes from the 256-pixel-wide art file; a press opens the ad's URL and closes
		// the full-screen ad, each logged once.
		AVHouseAdDefault ad = new AVHouseAdDefault("slot", "Art/flashpreloaderCenter", "http://ads.example/page");
		Assert.Equal(256, ad.image.width);
		Assert.True(ad.active && ad.defaultAd);

		ad.AdvertPressed();
		Assert.Equal(1, Logged("Application.OpenURL: http://ads.example/page"));
		Assert.Equal(1, Logged("full-screen ad closed"));
	}

	[Fact]
	public void TheBannerAdapterStartsTheServiceAndRemovesItsObject()
	{
		AdWhirlAdapter adapter = Add<AdWhirlAdapter>();
		adapter.publisherId = "pub-42";
		adapter.bannerOnTop = true;
		GameObject go = adapter.gameObject;
		// After one frame the adapter logs its publisher id and banner position and its object is
		// destroyed; Unity's == reports a destroyed object as null.
		Frames(1);
		Assert.Equal(1, Logged("publisher id pub-42"));
		Assert.Equal(1, Logged("banner created on top"));
		Assert.True(go == null);
	}
}
