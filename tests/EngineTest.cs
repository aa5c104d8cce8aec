using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh engine: empty scene, a 640x960 screen, no saved preferences, the
/// shipped Resources folder and a fixed random seed.
/// </summary>
public abstract class EngineTest
{
	protected static readonly string Temp = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	protected EngineTest()
	{
		Directory.CreateDirectory(Temp);
		string prefs = Path.Combine(Temp, "prefs.txt");
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		EngineHost.Reset();
		EngineHost.resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		QualitySettings.SetQualityLevel(1);
		DrawingSettings.ScaleType = AVScaleType.Width;
		SetScreen(640, 960);
		UnityEngine.Random.seed = 7;
	}

	protected static void SetScreen(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		DrawingSettings.DetectDimensions();
	}

	protected static void Frames(int count, float deltaTime = 1f / 60f)
	{
		for (int i = 0; i < count; i++) EngineHost.Frame(deltaTime);
	}

	protected static T Add<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	/// <summary>The objects the PoolingManager holds.</summary>
	protected static GameObject[] PoolChildren()
	{
		Transform pool = ((PoolingManager)UnityEngine.Object.FindObjectOfType(typeof(PoolingManager))).transform;
		return Enumerable.Range(0, pool.childCount).Select(i => pool.GetChild(i).gameObject).ToArray();
	}

	protected static int Logged(string text)
	{
		return EngineHost.log.Count(line => line.Contains(text));
	}

	/// <summary>A PNG header (all the stand-in reads) of the given size, under a temporary Resources folder.</summary>
	protected static void WritePng(string path, int width, int height)
	{
		EngineHost.resourcesPath = Path.Combine(Temp, "Resources");
		string file = Path.Combine(EngineHost.resourcesPath, path + ".png");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		byte[] header = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52,
			0, 0, (byte)(width >> 8), (byte)width, 0, 0, (byte)(height >> 8), (byte)height };
		File.WriteAllBytes(file, header);
	}
}
