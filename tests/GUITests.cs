/*
 * Checks the menu and HUD layer against the EngineHost frame loop: font choice by scaled size,
 * texture loading with SD variants, slider hit areas, resolution scaling of GUI offsets, the menu
 * screen stack and the store's scrolling list. Each class inherits a fresh 640x960 engine from
 * EngineTest, changes the screen with SetScreen, advances time with Frames and reads results from
 * EngineHost.drawn and EngineHost.log. StoreListTests builds a ten-row list in its constructor and
 * drives it through Input, pairing each owner OnUpdate with a frame so the list is drawn again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FontTests : EngineTest
{
	/// <summary>
	/// Adds a manager whose entries all use the main font name at the given sizes, so only size
	/// separates them.
	/// </summary>
	static AVFontManager Fonts(params int[] sizes)
	{
		AVFontManager manager = Add<AVFontManager>();
		manager.FontList = sizes.Select(size => new AVFont { Name = BuildSettings.MAIN_FONT_NAME, Size = size }).ToArray();
		return manager;
	}

	[Fact]
	public void GetFontGivesTheFontNearestTheScaledSizeLoadedOnce()
	{
		// At 1280 wide the width multiplier is 2, so 22 becomes 44 and the nearest of 20, 40 and
		// 60 is 40; 18 becomes 36, also nearest 40, and the same Font object is expected, so each
		// entry loads once.
		SetScreen(1280, 1920);
		AVFontManager manager = Fonts(20, 40, 60);
		Font font = AVFontManager.Manager.GetFont("any", 22);
		Assert.NotNull(font);
		Assert.Same(manager.FontList[1].Load(), font);
		Assert.Same(font, manager.GetFont("any", 18));

		// With a width multiplier of 1, 20 picks the 20 entry; switching to height scaling on the
		// 1920-tall screen doubles it to 40 without another DetectDimensions call.
		SetScreen(640, 1920);
		Assert.Same(manager.FontList[0].Load(), manager.GetFont("any", 20));
		DrawingSettings.ScaleType = AVScaleType.Height;
		Assert.Same(manager.FontList[1].Load(), manager.GetFont("any", 20));
	}

	[Fact]
	public void ATieKeepsTheEarlierEntryAndAMissingFontIsRetried()
	{
		// At 640x960 the multiplier is 1, so 40 lies 10 from both 30 and 50, and the first entry
		// is expected.
		AVFontManager manager = Fonts(30, 50);
		Assert.Same(manager.FontList[0].Load(), manager.GetFont("any", 40));

		// Writing any PNG points resourcesPath at the temporary Resources folder, where no Later
		// font exists yet, so the first lookup gives null.
		WritePng("Art/unused", 1, 1);
		manager.FontList = new[] { new AVFont { Name = "Later", Size = 10 } };
		Assert.Null(manager.GetFont("any", 10));
		string file = Path.Combine(EngineHost.resourcesPath, "Fonts", "Later.ttf");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		// An empty file is enough for the font to be found; the non-null result shows the earlier
		// miss was not kept.
		File.WriteAllBytes(file, new byte[0]);
		Assert.NotNull(manager.GetFont("any", 10));
		File.Delete(file);

		// An empty list gives null and exactly one log line.
		manager.FontList = new AVFont[0];
		Assert.Null(manager.GetFont("any", 10));
		Assert.Equal(1, Logged("No fonts in font list"));
	}
}

public class TextureTests : EngineTest
{
	[Fact]
	public void LoadsOnFirstUseTakesTheSdTextureAtQualityZeroAndUnloads()
	{
		// The SD file is named by adding -sd to the path, at half the full size.
		WritePng("Art/logo", 100, 50);
		WritePng("Art/logo-sd", 50, 25);
		// Quality level 0 selects the -sd file; the expected SizeMultiplier of 2 matches the 100
		// to 50 ratio between the two files.
		QualitySettings.SetQualityLevel(0);
		SmartTexture2D sd = new SmartTexture2D("Art/logo");
		Texture2D loaded = sd.Texture;
		Assert.Equal(50, loaded.width);
		Assert.Equal(2f, sd.SizeMultiplier);
		// A second read returns the held texture; after Unload the next read loads a new object.
		Assert.Same(loaded, sd.Texture);
		sd.Unload();
		Assert.NotSame(loaded, sd.Texture);

		// At quality level 1 the full file is used with multiplier 1.
		QualitySettings.SetQualityLevel(1);
		SmartTexture2D full = new SmartTexture2D("Art/logo");
		Assert.Equal(100, full.Texture.width);
		Assert.Equal(1f, full.SizeMultiplier);
	}

	[Fact]
	public void WithoutAnSdTextureTheFullOneIsTakenAndAMissingOneIsNull()
	{
		WritePng("Art/plain", 64, 32);
		// With no -sd file, quality 0 falls back to the full texture and multiplier 1.
		QualitySettings.SetQualityLevel(0);
		SmartTexture2D plain = new SmartTexture2D("Art/plain");
		Assert.Equal(64, plain.Texture.width);
		Assert.Equal(1f, plain.SizeMultiplier);

		// A missing texture gives null and one log line naming its path.
		Assert.Null(new SmartTexture2D("Art/none").Texture);
		Assert.Equal(1, Logged("(Art/none) is null"));
	}
}

public class SliderTests : EngineTest
{
	[Fact]
	public void TouchesInThePaddedAreaSetThePositionAndTheBarAndThumbDraw()
	{
		// At 1280x1920 everything scales by 2, so the slider rect covers x 200 to 600 and y 400 to
		// 440 in screen pixels.
		SetScreen(1280, 1920);
		SmartTexture2D art = new SmartTexture2D("Art/flashpreloaderCenter");
		GUISlider slider = new GUISlider(art, art, new Rect(100, 200, 200, 20));

		// x 300 lies 100 into the 400-pixel scaled bar, giving 0.25.
		slider.UpdateSlider(new Vector2(300, 420));
		Assert.Equal(0.25f, slider.sliderPos);
		// OnGUI's argument shifts the bar down 10 pixels to y 410; the thumb, 256-pixel art scaled
		// to 512, is centred on x 300 (200 plus 0.25 of 400) and on the bar's middle, 430.
		slider.OnGUI(10);
		Assert.Equal(new Rect(200, 410, 400, 40), EngineHost.drawn[0].Rect);
		Assert.Equal(new Rect(300 - 256, 430 - 256, 512, 512), EngineHost.drawn[1].Rect);

		// These touches fall outside the rect but within about 40 pixels of it and clamp to 0 or
		// 1; y 481 and x 641 lie beyond that band and are ignored, so the position stays 1.
		slider.UpdateSlider(new Vector2(170, 479));
		Assert.Equal(0f, slider.sliderPos);
		slider.UpdateSlider(new Vector2(630, 360));
		Assert.Equal(1f, slider.sliderPos);
		slider.UpdateSlider(new Vector2(300, 481));
		slider.UpdateSlider(new Vector2(641, 420));
		Assert.Equal(1f, slider.sliderPos);
	}
}

public class ScalingTests : EngineTest
{
	[Fact]
	public void DetectDimensionsScalesToTheDesignSizeAndTheScriptsScaleTheirOffsets()
	{
		// 320x480 is half the 640x960 design size on both axes; the fade texture is expected black
		// at half alpha.
		SetScreen(320, 480);
		Assert.Equal(0.5f, DrawingSettings.WidthMultiplier);
		Assert.Equal(0.5f, DrawingSettings.HeightMultiplier);
		Color fade = DrawingSettings.FadeTexture.GetPixel(0, 0);
		Assert.Equal(new[] { 0f, 0.5f }, new[] { fade.r, fade.a });

		GUITextScaleScript text = Add<GUITextScaleScript>();
		text.GetComponent<GUIText>().pixelOffset = new Vector2(10, 20);
		GUITextureScaleScript texture = Add<GUITextureScaleScript>();
		GUITexture guiTexture = texture.GetComponent<GUITexture>();
		guiTexture.pixelInset = new Rect(10, 20, 100, 50);
		// The text offset is halved once and stays (5, 10) after more frames, so scaling is not
		// applied again, while the texture inset stays unscaled as long as the GUITexture has no
		// texture.
		Frames(3);
		Assert.Equal(new Vector2(5, 10), text.GetComponent<GUIText>().pixelOffset);
		Assert.Equal(new Rect(10, 20, 100, 50), guiTexture.pixelInset);

		// Once a texture is assigned the inset is halved, also only once.
		guiTexture.texture = new Texture2D(1, 1);
		Frames(3);
		Assert.Equal(new Vector2(5, 10), text.GetComponent<GUIText>().pixelOffset);
		Assert.Equal(new Rect(5, 10, 50, 25), guiTexture.pixelInset);
	}
}

public class MenuScreenTests : EngineTest
{
	/// <summary>
	/// Logs each hook with the screen's name so their order can be checked; OnPush still runs the
	/// base hook, and OnDraw draws the faded background so the draw can be inspected.
	/// </summary>
	class RecordingScreen : MenuScreen
	{
		readonly string m_Name;
		readonly List<string> m_Log;
		public RecordingScreen(string name, List<string> log) { m_Name = name; m_Log = log; }
		public override void OnPush() { base.OnPush(); m_Log.Add(m_Name + ".push"); }
		public override void OnPop() { m_Log.Add(m_Name + ".pop"); }
		public override void OnActive() { m_Log.Add(m_Name + ".active"); }
		public override void OnResign() { m_Log.Add(m_Name + ".resign"); }
		public override void OnUpdate() { m_Log.Add(m_Name + ".update"); }
		public override void OnDraw() { DrawFadedBackground(); m_Log.Add(m_Name + ".draw"); }
	}

	[Fact]
	public void ScreensArePushedAndPoppedWithTheirHooksAndOnlyTheTopOneUpdatesAndDraws()
	{
		List<string> log = new List<string>();
		MenuScreenManager manager = new MenuScreenManager();
		manager.RegisterScreen(new RecordingScreen("main", log));
		manager.RegisterScreen(new RecordingScreen("store", log));
		manager.OnUpdate();
		manager.OnDraw();
		manager.DestroyScreen();
		manager.OnUpdate();
		manager.DestroyScreen();

		// Registering a second screen resigns the first before pushing the new one; only the top
		// screen updates and draws; destroying the top pops it and activates the one below, and
		// destroying the last pops it with nothing left to activate.
		Assert.Equal(new[] { "main.push", "main.resign", "store.push", "store.update", "store.draw", "store.pop", "main.active", "main.update", "main.pop" }, log);
		// Only the store drew, so there is exactly one draw: the fade texture over the whole
		// 640x960 screen.
		GUIDraw fade = EngineHost.drawn.Single();
		Assert.Same(DrawingSettings.FadeTexture, fade.Image);
		Assert.Equal(new Rect(0, 0, 640, 960), fade.Rect);
	}
}

public class StoreListTests : EngineTest
{
	readonly GUITouchScroll m_Scroll;
	readonly List<string> m_Pressed = new List<string>();

	/// <summary>
	/// Puts the game in the store state, adds input handling and builds rows of 400x100 with
	/// 10-pixel gaps and 20-pixel margins at 640x960; every row texture shares one art file, and
	/// one frame runs so the list starts drawn.
	/// </summary>
	public StoreListTests()
	{
		GameData.GameState = GameState.MenuStore;
		Add<InputManager>();
		m_Scroll = Add<GUITouchScroll>();
		m_Scroll.optionsSkin = new GUISkin();
		m_Scroll.UpArrow = new Texture2D(80, 80);
		m_Scroll.rowSize = new Vector2(400, 100);
		m_Scroll.rowSpacing = 10;
		m_Scroll.listMargin = new Vector2(20, 20);

		SmartTexture2D art = new SmartTexture2D("Art/flashpreloaderCenter");
		GUITouchScrollButton.LevelBars = Enumerable.Range(0, 6).Select(i => new Texture2D(100, 10)).ToArray();
		GUITouchScrollButton.UpgradeTextButton = GUITouchScrollButton.UpgradeMoneyIcon = GUITouchScrollButton.FullyUpgradedTexture = art;
		GUITouchScrollButton.BuyTextButton = GUITouchScrollButton.QuantityTexture = GUITouchScrollButton.StoreGoToPack = art;
		GUITouchScrollButton.StoreEquippedTexture = GUITouchScrollButton.StoreEquipTexture = art;
		// Row 0 is a Level row at 2, row 1 a Level row at 5, and rows 2 to 9 are one-off rows.
		m_Scroll.m_Buttons.Add(Row("Sprint", GUITouchScrollButton.TouchScrollButtonType.Level, 2));
		m_Scroll.m_Buttons.Add(Row("Magnet", GUITouchScrollButton.TouchScrollButtonType.Level, 5));
		for (int i = 2; i < 10; i++) m_Scroll.m_Buttons.Add(Row("Row " + i, GUITouchScrollButton.TouchScrollButtonType.OneOff, 1));
		Frames(1);
	}

	/// <summary>
	/// Each row's function appends its text to m_Pressed, and each row shows an amount of 12345.
	/// </summary>
	GUITouchScrollButton Row(string text, GUITouchScrollButton.TouchScrollButtonType type, int level)
	{
		return new GUITouchScrollButton(() => m_Pressed.Add(text), text) { type = type, Level = level, MonetaryAmount = 12345 };
	}

	static GUIDraw Drawn(string text) { return EngineHost.drawn.First(d => d.Text == text); }

	/// <summary>
	/// Mouse positions count from the bottom of the screen, so a GUI y from the top is flipped
	/// against Screen.height; the button is held one frame and released on the next.
	/// </summary>
	void Click(float x, float guiY)
	{
		Input.mousePosition = new Vector3(x, Screen.height - guiY, 0);
		Input.mouseButtonsHeld[0] = true;
		Frames(1);
		Input.mouseButtonsHeld[0] = false;
		Frames(1);
	}

	/// <summary>
	/// The touch lasts one frame and is then cleared, followed by an owner update and a drawing
	/// frame.
	/// </summary>
	void Touch(TouchPhase phase, float dy)
	{
		Input.touches = new[] { new Touch { phase = phase, deltaPosition = new Vector2(0, dy) } };
		Frames(1);
		Input.touches = new Touch[0];
		Update();
	}

	/// <summary>The owner's update of the list, then a frame that draws it.</summary>
	void Update(int frames = 1)
	{
		for (int i = 0; i < frames; i++)
		{
			m_Scroll.OnUpdate();
			Frames(1);
		}
	}

	[Fact]
	public void RowsDrawAndAClickOnARowRunsItsFunctionButAMaxedLevelRowIsABox()
	{
		// The first row sits at the 20-pixel top margin; level 5 draws as a box, and the amount
		// gets a thousands separator.
		Assert.Equal("Button", Drawn("Sprint").Kind);
		Assert.Equal(new Rect(140, 20, 400, 100), Drawn("Sprint").Rect);
		Assert.Equal("Box", Drawn("Magnet").Kind);
		Assert.Contains(EngineHost.drawn, d => d.Kind == "Label" && d.Text == "12,345");

		// With 110 pixels per row and gap, rows span y 20 to 120, 130 to 230 and 240 to 340, so
		// these clicks hit rows 0, 1 and 2; row 1 is a box, so only rows 0 and 2 run their
		// functions.
		Click(300, 60);
		Click(300, 180);
		Click(300, 290);
		Assert.Equal(new[] { "Sprint", "Row 2" }, m_Pressed);

		// A drag lifted over the row it started on scrolls and presses nothing.
		Input.mousePosition = new Vector3(300, 960 - 60, 0);
		Input.mouseButtonsHeld[0] = true;
		Touch(TouchPhase.Began, 0);
		Touch(TouchPhase.Moved, -2);
		Input.mouseButtonsHeld[0] = false;
		Touch(TouchPhase.Ended, 0);
		Assert.Equal(new[] { "Sprint", "Row 2" }, m_Pressed);
	}

	[Fact]
	public void TouchScrollsWithInertiaAndReboundsPastTheTop()
	{
		// Dragging down at the top keeps scrollPosition at 0, but the first row is drawn 30 pixels
		// lower, at 50.
		Touch(TouchPhase.Began, 0);
		Touch(TouchPhase.Moved, -20);
		Assert.Equal(0f, m_Scroll.scrollPosition.y);
		Assert.Equal(50f, Drawn("Sprint").Rect.y);

		// Released, the list keeps moving, stretches no further than 80 and eases back.
		Touch(TouchPhase.Ended, 0);
		// After release the stretch reaches 80, drawing the row at 100, and 180 more updates bring
		// it back to its resting 20.
		Update(1);
		Assert.Equal(100f, Drawn("Sprint").Rect.y, 3);
		Update(180);
		Assert.Equal(20f, Drawn("Sprint").Rect.y, 1);

		// An upward flick coasts to 170, which matches the list's 1130 pixels (ten 100-pixel rows,
		// nine 10-pixel gaps, two 20-pixel margins) minus the 960-pixel screen.
		Touch(TouchPhase.Began, 0);
		Touch(TouchPhase.Moved, 20);
		Touch(TouchPhase.Ended, 0);
		Update(60);
		Assert.Equal(170f, m_Scroll.scrollPosition.y);
	}

	[Fact]
	public void KeysAndArrowAreasScroll()
	{
		// Six updates with the down key held scroll 80, about 13.3 per update, and the first row
		// is drawn at its margin of 20 minus 80.
		Input.keysHeld.Add(KeyCode.DownArrow);
		Update(6);
		Input.keysHeld.Clear();
		Assert.Equal(80f, m_Scroll.scrollPosition.y, 3);
		Assert.Equal(-60f, Drawn("Sprint").Rect.y, 3);

		// Holding the mouse near the right edge at GUI y 400 scrolls back 40 over three updates,
		// the same rate the other way.
		Input.mousePosition = new Vector3(600, 960 - 400, 0);
		Input.mouseButtonsHeld[0] = true;
		Update(3);
		Input.mouseButtonsHeld[0] = false;
		Assert.Equal(40f, m_Scroll.scrollPosition.y, 3);
	}

	[Theory]
	[InlineData(GUITouchScrollButton.TouchScrollButtonType.Level, -1, "Box")]
	[InlineData(GUITouchScrollButton.TouchScrollButtonType.Level, 0, "Button")]
	[InlineData(GUITouchScrollButton.TouchScrollButtonType.Level, 4, "Button")]
	[InlineData(GUITouchScrollButton.TouchScrollButtonType.Quantity, 9, "Button")]
	[InlineData(GUITouchScrollButton.TouchScrollButtonType.PermanentAbility, 0, "Button")]
	public void OnlyLevelRowsOutsideZeroToFourAreBoxes(GUITouchScrollButton.TouchScrollButtonType type, int level, string kind)
	{
		// Draws one row directly through HasClicked; Level rows are buttons only at levels 0 to 4,
		// other types at any level, and at level 0 the first level description replaces the row
		// text for any type.
		GUITouchScrollButton row = Row("row", type, level);
		row.LevelDescriptions = new[] { "first", "second" };
		EngineHost.drawn.Clear();
		row.HasClicked(new Rect(0, 0, 400, 100));
		Assert.Equal(kind, EngineHost.drawn[0].Kind);
		Assert.Equal(level == 0 ? "first" : "row", EngineHost.drawn[0].Text);
	}
}
