/// <summary>
/// Holds tuning values shared across the game as constants grouped by area: camera, player movement
/// and controls, map generation and cell unlock distances, animation speeds, powerups, obstacles,
/// pickups, death messages, culling, chasers and chavs. Besides the constants it holds one static
/// array, TutorialCells, listing a fixed run of cell types.
/// </summary>
public class GameConstants {

	public const string FacebookAppID = "YOUR_FACEBOOK_APP_ID";

	#region Main Camera
	public const float CameraStartDamping = 2;
	public const float CameraEndDamping = 6f;
	
	public const float CameraNormalDistance = 0.6f;
	public const float CameraChaseDistance = 1f;
	
	public const float CameraDistanceStartDamping = 100f;
	public const float CameraDistanceEndDamping = 6f;
	#endregion

	#region
	/// <summary>
	/// CanStumble, like RenderChasers below, is a const false, so any branch on it is fixed when
	/// the code is compiled.
	/// </summary>
	public const bool CanStumble = false;
	#endregion

	#region Player Movement
	public const float SprintSpeed = 4f;
	public const float SpeedIncrease = 0.0015f;
	public const float SpeedStart = 0.55f;

	public const float MinSpeed = 0.4f;
	public const float MaxSpeed = 200f;

	public const float SensitivityLowest = 0.1f;
	#endregion

	#region Map Generation
	/// <summary>
	/// CarSceneryObjectManager spreads a car's path over this length, centred on the cell position,
	/// from -3 to +3.
	/// </summary>
	public const float CellSpacing = 6;
	public const float ScenerySpawnRate = 0.9f;
		
	public const float TileBaseHeightRuin = -0.1f;
	public const float TileBaseHeightBridge = 0.65f;

	public const float CoinHeight = 0.05f;
	public const float PickupDistance = 0.1f;
	public const float CoinWidth = 0.24f;

	public const float PlayerBaseHeight = 0.0f;
	public const float PlayerFlyingHeight = 0.25f;
	#endregion

	#region Player Controls
	public const float TiltRange = .27f;

	public const float TiltSpeed = .1f;
	public const float TiltSpeedIncrease = .1f;

	public const float MobileTiltSpeed = 0.175f;

	public const float TiltLerpSpeed = 1.5f;
	
	public const float PlayerJumpGravity = -22f;
	public const float PlayerJumpForce = 8f;

	public const float PlayerJumpVisualMultiplier = 0.2f;
	#endregion

	#region Level Cell Distances
	public const int DistancePerTile = 25;
	public const int DistanceToDisplayCounter = 250;

	public const int MaxCells = 4;
	
	/// <summary>
	/// These unlock distances rise in steps of 250 from 250 to 1500, with junction and left/right
	/// cells both unlocking at 1000.
	/// </summary>
	public const int DistanceUntilSlideCells = 250;
	public const int DistanceUntilCornerCells = 500;
	public const int DistanceUntilSlideJumpCells = 750;
	public const int DistanceUntilJunctionCells = 1000;
	public const int DistanceUntilLeftRightCells = 1000;
	public const int DistanceUntilDinosaurCells = 1250;
	public const int DistanceUntilHardLeftRightCells = 1500;
	
	public const float ChanceOfHardLeftRightCell = 0.2f;		
	#endregion

	#region Animation Speed
	public const float AnimationSpeedJump = 1.0f;
	public const float AnimationSpeedRun = 3.5f;
	public const float AnimationSpeedSlide = 0.7f;
	public const float AnimationSpeedAttack = 1.5f;
	#endregion

	#region Powerups

	public const float PowerupChance = 0.1f;
	public const float PowerupMinSpeed = .4f;

	public const float PowerupSpeedAdjustRateSlow = 0.8f;
	public const float PowerupSpeedAdjustRateFast = 0.3f;

	public const float PowerupMaxSpeed = 2f;
	public const float PowerupHeight = 0.3f;

	#endregion

	public const float ResurrectionTime = 29f;
	public const float ResurrectionTimeout = 4f;

	/// <summary>
	/// The broken-tile window of 0.425 to 0.575 and the jump window of 0.49 to 0.51 are both
	/// centred on 0.5, the jump window being much narrower.
	/// </summary>
	public const float ObstacleBrokenTileMinTimer = 0.425f;
	public const float ObstacleBrokenTileMaxTimer = 0.575f;

	public const float ObstacleJumpMinTimer = 0.49f;
	public const float ObstacleJumpMaxTimer = 0.51f;

	#region Pickups

	public const float CoinHeightRange = 0.075f;
	public const float CoinHeightCurve = 10;
	public const float CoinHeightOffset = 0;
	public const float CoinHeightMultiplier = 0.3f;
	public const float CoinSinMultiplier = 3;
	public const float CoinNumberPerSpawn = 10;
	#endregion

	#region Death Text
	public const string DeathTextDuck = "Ouch!  Migraine.  Duck next time!";
	public const string DeathTextJump = "Don't forget to jump.  Boxes hurt.";
	public const string DeathTextLedge = "Watch your footing!  Use the mouse to slide to the side.";
	public const string DeathTextGap = "Swan dive with triple bone-crunch!  (don't forget to jump at the right time...)";
	public const string DeathTextCornerJump = "Wheeeeeeeee!";
	public const string DeathTextCorner = "Good job your face was there to take the brunt of the impact.";
	#endregion

	/// <summary>
	/// A static array that is not readonly, so any code can replace it or change its entries. It
	/// lists 43 cell types, opening with two Run and four ChavBash cells and ending with five Run
	/// cells.
	/// </summary>
	public static enCellType[] TutorialCells = {
			 enCellType.Run
			,enCellType.Run
			,enCellType.ChavBash
			,enCellType.ChavBash
			,enCellType.ChavBash
			,enCellType.ChavBash
			,enCellType.Run
			,enCellType.Run	
			,enCellType.JumpGap			
			,enCellType.Run
			,enCellType.JumpObstacle
			,enCellType.Run
			,enCellType.DuckJump
			,enCellType.Run
			,enCellType.Run
			,enCellType.DuckObstacle
			,enCellType.Run
			,enCellType.DuckObstacle
			,enCellType.Run
			,enCellType.DuckJump
			,enCellType.Run
			,enCellType.Run
			,enCellType.Run
			,enCellType.CornerLeft
			,enCellType.Run
			,enCellType.CornerRight
			,enCellType.Run
			,enCellType.CornerLeft
			,enCellType.Run
			,enCellType.Run
			,enCellType.Run
			,enCellType.LedgeLeft
			,enCellType.LedgeLeft
			,enCellType.LedgeLeft
			,enCellType.Run
			,enCellType.LedgeRight
			,enCellType.LedgeRight
			,enCellType.LedgeRight
			,enCellType.Run
			,enCellType.Run
			,enCellType.Run
			,enCellType.Run
			,enCellType.Run
		};
	#region Culling
	public const float CullingDistance = 10f;
	#endregion

	#region Chasers
	public const int ChaserAmount = 3;
	public const bool RenderChasers = false;
	public const float ChaserTime = 7.5f;
	public const int ParticleSmokeAmount = 20;
	#endregion

	#region Chavs
	public const float ChavTileChance = 0.2f;
	public const int ChavNumTilesToSpawn = 5;
	public const float ChavMaxWidth = 0.4f;
	#endregion
}
