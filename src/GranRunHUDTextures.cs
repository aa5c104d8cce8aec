/*
 * Holds the HUD's textures, button styles, button rects and panel backgrounds as one serializable
 * group with no behaviour of its own.
 */
using UnityEngine;
using System;

[Serializable]
public class GranRunHUDTextures 
{	
	public Texture2D	HUDCoinBack,
				HUDMultiplierTexture,
				HUDMultiplierFill,
				HUDMultiplierGlow,
				HUDScoreTexture;

	public SmartTexture2D 	stChavsBashed,
				stChavsBashedBack,
				stDoubleJumpBack,
				stResurrectionBack;
	
	public GUIStyle		ButtonBoost,
						ButtonSuperBoost,
						ButtonSuperResurrection;

	public Rect		RectBoost,
					RectSuperBoost,
					RectSuperResurrection;

	/// <summary>
	/// The panel backgrounds exist both as GUITexture fields and as SmartTexture2D fields.
	/// </summary>
	public GUITexture ScorePanelBack,
					  CoinPanelBack;

	public SmartTexture2D 	s_TexScorePanelBack,
							s_TexCoinPanelBack;
}
