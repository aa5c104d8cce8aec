// The start: does the engine's part for the first scene (the preloader) and runs it at 60 frames a
// second until level "Demo" has loaded. Usage: dotnet run --project example [second-to-click-at]
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int clickFrame = args.Length > 0 ? (int)(float.Parse(args[0], CultureInfo.InvariantCulture) * 60) : -1;

		EngineHost.Reset();
		Screen.width = 640;
		Screen.height = 960;
		EngineHost.levels.Add("Demo");

		// The first scene, as its inspector would set it up.
		GameObject preloader = new GameObject("Preloader");
		AVFontManager fonts = preloader.AddComponent<AVFontManager>();
		fonts.FontList = new AVFont[] { new AVFont { Name = BuildSettings.MAIN_FONT_NAME, Size = 60 } };
		LoadGame loadGame = preloader.AddComponent<LoadGame>();
		loadGame.PreloaderTexture = new SmartTexture2D();
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		loadGame.cameraObject = camera;

		float fillWidth = 0;
		for (int frame = 1; EngineHost.loadedLevel != "Demo"; frame++)
		{
			Input.mouseButtonsHeld[0] = frame == clickFrame;
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			EngineHost.Frame(1f / 60f);

			// The loader bar's fill is the last thing LoadGame draws.
			if (EngineHost.drawn.Count > 0)
				fillWidth = EngineHost.drawn[EngineHost.drawn.Count - 1].Rect.width;
			if (frame % 60 == 0)
				Console.WriteLine("{0,3} s: loader bar fill {1:F1} of 160", frame / 60, fillWidth);
		}
		Console.WriteLine("Level Demo loaded; last loader bar fill {0:F1} of 160", fillWidth);
	}
}
