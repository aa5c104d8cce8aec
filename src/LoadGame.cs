/*
 * Shows a splash screen with a loading bar, then loads the "Demo" level in the background. Start
 * builds the textures and draw rectangles and then starts Wait. After seven seconds, Wait starts
 * Load. Update slowly advances progress before loading begins. Once loading starts, Load sets
 * progress from the real load progress each frame. OnGUI draws the backdrop, the centred image and
 * the bar from whatever progress holds.
 */
using UnityEngine;
using System.Collections;

public class LoadGame : MonoBehaviour
{
	private const float LOADER_BAR_BORDER = 4;
	private const float LOADER_BAR_WIDTH = 160;
	private const float LOADER_BAR_HEIGHT = 20;

	public SmartTexture2D PreloaderTexture;
	private SmartTexture2D PreloaderBack = new SmartTexture2D();
	private Texture2D blankTexture;
	private Texture2D loaderTextureBack;
	private string m_CurrentLoadingText = "Getting dressed...";
	private GUIStyle m_TextStyle;

	private bool m_CanContinue = false;
	private bool m_Loading = true;
	public GameObject cameraObject;

	void Start()
	{
		Application.targetFrameRate = 60;

		// Set preloader paths
		PreloaderTexture.m_TexturePath = "Art/flashpreloaderCenter";
		PreloaderBack.m_TexturePath = "Art/flashPreloaderBack";

		// Create blank texture for load bar
		blankTexture = new Texture2D(1,1);
		blankTexture.SetPixel(0, 0, Color.red);
		blankTexture.Apply();

		// Create loader bar back
		loaderTextureBack = new Texture2D(1,1);
		loaderTextureBack.SetPixel(0, 0, Color.grey);
		loaderTextureBack.Apply();

		// Setup drawing timestuff
		DrawingSettings.DetectDimensions();

		// Set text style
		m_TextStyle = new GUIStyle();
		m_TextStyle.normal.textColor = Color.black;
		m_TextStyle.font = AVFontManager.Manager.GetFont(BuildSettings.MAIN_FONT_NAME, 60);
		m_TextStyle.alignment = TextAnchor.LowerCenter;
		m_TextStyle.wordWrap = true;

		// Setup draw boxes
		float width = PreloaderTexture.Texture.width * DrawingSettings.HeightMultiplier;
		// The centred image is scaled by DrawingSettings.HeightMultiplier, so DetectDimensions
		// must run before this line.
		float height = PreloaderTexture.Texture.height * DrawingSettings.HeightMultiplier;
		centeredBox = new Rect(Screen.width/2-width/2, Screen.height/2-height/2, width, height);

		// The backdrop is scaled so its height matches the screen while keeping its aspect ratio.
		// For example, a 768-pixel screen and a 512-pixel texture give a ratio of 1.5.
		float ratio = Screen.height / (float)PreloaderBack.Texture.height;
		width = PreloaderBack.Texture.width * ratio;
		height = PreloaderBack.Texture.height * ratio;
		backBox = new Rect(Screen.width/2-width/2, Screen.height/2-height/2, width, height);

		// Then start the wait
		StartCoroutine(Wait());
	}

	IEnumerator Load()
	{
		m_Loading = true;
		yield return new WaitForSeconds(0.25f);
		AsyncOperation op = Application.LoadLevelAsync("Demo");

		if (op != null)
		{
			while (op.progress < 1)
			{
				// Maps the level load into the second half of the bar, so op.progress 0.4 gives
				// 0.7. This replaces the value Update added in the same frame.
				progress = 0.5f + (op.progress /2);

				// These checks run in ascending order with no else, so the highest threshold
				// passed wins. For example, 0.55 ends on "Selecting street to wreck...".
				if (op.progress > 0.1f)
				{
					m_CurrentLoadingText = "Drinking tea...";
				}
				
				if (op.progress > 0.2f)
				{
					m_CurrentLoadingText = "Reading paper...";
				}
				
				if (op.progress > 0.3f)
				{
					m_CurrentLoadingText = "Selecting walking stick...";
				}
				
				if (op.progress > 0.4f)
				{
					m_CurrentLoadingText = "Leaving house...";
				}
				
				if (op.progress > 0.5f)
				{
					m_CurrentLoadingText = "Selecting street to wreck...";
				}
				
				if (op.progress > 0.6f)
				{
					m_CurrentLoadingText = "Causing down-town havoc...";
				}
				
				if (op.progress > 0.7f)
				{
					m_CurrentLoadingText = "Looting punks...";
				}
				
				if (op.progress > 0.8f)
				{
					m_CurrentLoadingText = "Getting locked up...";
				}
				
				if (op.progress > 0.9f)
				{
					m_CurrentLoadingText = "Plotting escape!!!";
				}


				yield return new WaitForEndOfFrame();
			}
		}

		m_Loading = false;
	}

	float progress;
	bool openedLink = false;
	
	void Update()
	{
		// The random factor averages 1.05, which adds about 0.075 per second, or roughly half the
		// bar over the seven-second wait.
		progress += (1 / 14f) * Time.deltaTime * Random.Range(0.1f, 2f);
		// The first mouse click opens an external web page, and openedLink stops any later click
		// from opening it again.
		if (!openedLink && Input.GetMouseButtonDown(0))
		{
			openedLink = true;
			AVUtility.OpenURL("http://games.example/action-adventure-games.html?utm_source=brandedgames&utm_medium=angrygranrun");
		}
	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(7);
		m_CanContinue = true;
		StartCoroutine(Load());
	}

	Rect centeredBox, backBox;

	void OnGUI()
	{
		GUI.DrawTexture(backBox, PreloaderBack.Texture);
		GUI.DrawTexture(centeredBox, PreloaderTexture.Texture);

		// The grey back extends LOADER_BAR_BORDER on every side, giving 168 by 28 around the 160
		// by 20 bar.
		GUI.DrawTexture(new Rect(Screen.width/2 - LOADER_BAR_WIDTH/2 - LOADER_BAR_BORDER, Screen.height/2 - LOADER_BAR_BORDER, LOADER_BAR_WIDTH + LOADER_BAR_BORDER*2, LOADER_BAR_HEIGHT + LOADER_BAR_BORDER*2), loaderTextureBack);
		// The red fill width is 160 times progress, so 0.7 gives 112 pixels, left-aligned inside
		// the grey back.
		GUI.DrawTexture(new Rect(Screen.width/2 - LOADER_BAR_WIDTH/2, Screen.height/2, LOADER_BAR_WIDTH * progress ,LOADER_BAR_HEIGHT), blankTexture);
	}
}
