/*
 * Holds the game's shared run-time state as static fields that any script can read or change, with
 * no instance and no locking. Fields are grouped by feature: run scores and coins, store levels
 * and consumable counts, active power-up timers, camera flags and options. LoadSavedData fills the
 * store, coin and option fields from PlayerData and must run before code relies on them; until
 * then they hold the initial values set here.
 */
using System.Collections.Generic;

public static class GameData
{
	// Static variables for game info
	public static GameState GameState;
    public static stCell PlayerCurrentCell;

    // Tilt
    public static bool AllowTilting = false;

    // TileForceList
    public static List<enCellType> TileForceSpawnList = new List<enCellType>();

    // Tutorial
    public static bool IsInTutorial = false;

    // Distance Culling
    public static bool UsingDistanceCulling = true;
	
    // Chavs
    public static int ChavTilesRemaining = 0;
    public static float ChavTimeUntilAvailable = 10.0f;
    /// <summary>
    /// ChavsHit starts at 1 while the other chav counters start at 0.
    /// </summary>
    public static int ChavsHit = 1;
    public static int ChavsSpawned = 0;
    public static int ChavsBashedOnRun = 0;

    // Cell Themes
    public static enCellTheme CurrentTheme = enCellTheme.NewYork;
    public static float ThemeChangeTimer = 30.0f;

    // Camera
    public static bool IsCameraInCutscene = false;
    public static bool IsCutscenePlaying = false;
    public static float CameraZRotation = 0.0f;

    // Score
    public static int CoinsToSpend = 0;
    public static int CoinsCollectedOnRun = 0;
    public static int CoinsTotalCollected = 0;
    public static int CoinsMostCollectedOnRun = 0;
    public static string CoinHUDString = string.Empty;
    public static int CoinsSpawned = 0;
    public static int CoinsMissed = 0;
    public static int DistanceThisRun = 0;
    public static int DistanceMostRun = 0;
    public static int DistanceTotalRun = 0;
    public static float ScoreThisRun = 0.0f;
    /// <summary>
    /// ScoreMultiplier starts at 1, so multiplying by it leaves a value unchanged, while
    /// ScoreCoinMultiplier starts at 0.
    /// </summary>
    public static int ScoreMultiplier = 1;
    public static int ScoreCoinMultiplier = 0;
    public static float MultiplierHeight = 0.0f;
    public static float MultiplierGlowTime = 0.0f;
    public static bool HitHighscore = false;
    public static int BestScore = 0;

    // Powerups
    public static int PowerupsCollected = 0;

    // Store Levels
    public static int TimeSlowlevel = 0;
    public static int SprintLevel = 0;
    public static int InvincibilityLevel = 0;
    public static int CoinMultiplierLevel = 0;
    public static int MagnetLevel = 0;
    public static int TripleValueLevel = 0;

    // Store Quantities
    public static int DoubleJumpQuantity = 0;
    /// <summary>
    /// These HUD strings start as "0" and LoadSavedData does not refresh them, so they can disagree
    /// with the loaded quantities until set elsewhere.
    /// </summary>
    public static string DoubleJumpHUDString = "0";
    public static string ResurrectionHUDString = "0";
    public static int BoostQuantity = 0;
    public static int SuperBoostQuantity = 0;

    // Store Values
    public static bool CanUseResurrection = true;

    // Store Usage
    public static bool IsBoosting = false;
    public static bool IsSuperBoosting = false;
    public static bool IsInvincible = false;
    public static bool IsSprinting = false;
    /// <summary>
    /// These start at -10000 rather than 0, so they stay distinct from a marker set at time or
    /// distance zero.
    /// </summary>
    public static float MagnetTimeRemaining = -10000.0f;
    public static float TimeSlowRemaining = -10000.0f;
    public static float SprintDistancePickup = -10000.0f;
    public static float SlowTimePickup = -10000.0f;
    public static float InvincibilityDistancePickup = -10000.0f;
    public static float TripleValueDistancePickup = -10000.0f;
    public static float ResurrectionTime = 0.0f;
    public static int ResurrectionsThisRun = 0;
    public static bool IsResurrectionActive = false;
    public static bool IsSuperResurrectionActive = false;

    public static int ResurrectionQuantity = 0;
    public static int SuperResurrectionQuantity = 0;
    public static float ResurrectionTimeLeft = 0.0f;
    public static float ResurrectionCooldownLeft = 0.0f;

    //Options

    public static float OptionSensitivity = 0.0f;

    /// <summary>
    /// The options start at 0 and only take PlayerData's defaults, 0.5 sensitivity and 1.0 for both
    /// volumes on a fresh install, once LoadSavedData has run.
    /// </summary>
    public static float OptionMusicVolume = 0.0f;
    public static float OptionSoundVolume = 0.0f;

    // Generic

    public static bool MovingBackBarDown = false;
    public static string DeathReason = string.Empty;
    public static float PlayerTimer = 0.0f;
    /// <summary>
    /// Run speed starts at 1.0, unlike the other generic values, which start at zero or false.
    /// </summary>
    public static float PlayerRunSpeed = 1.0f;
    public static bool IsPaused = false;
    public static bool HasPostedToFacebook = false;
    public static bool HasPostedToTwitter = false;

    public static bool DebuggingCamera = false;

    /// <summary>
    /// Copies saved progress from PlayerPrefs (through PlayerData) into the fields used during
    /// play: store levels, consumable counts, spendable coins and the options. Records, skins and
    /// permanent items are not, so their fields here keep their initial values until set elsewhere.
    /// </summary>
    public static void LoadSavedData()
    {
        // Powerups
        TimeSlowlevel      = PlayerData.TimeSlow;
        // Each PlayerData read is a PlayerPrefs lookup, fifteen in this method; values are copied,
        // and nothing here writes later changes to these fields back to storage.
        SprintLevel        = PlayerData.Sprint;
        InvincibilityLevel = PlayerData.Invincibility;
        CoinMultiplierLevel = PlayerData.CoinMultiplier;
        MagnetLevel        = PlayerData.Magnet;
        TripleValueLevel   = PlayerData.TripleValue;

        // Consumables
        DoubleJumpQuantity = PlayerData.DoubleJump;
        ResurrectionQuantity = PlayerData.Resurrection;
        SuperResurrectionQuantity = PlayerData.SuperResurrection;
        BoostQuantity = PlayerData.Boost;
        SuperBoostQuantity = PlayerData.SuperBoost;

        // Coins
        CoinsToSpend = PlayerData.Coins;

        // Options
        OptionSensitivity = PlayerData.Sensitivity;
        OptionMusicVolume = PlayerData.Music;
        OptionSoundVolume = PlayerData.Sound;
    }
}
