/*
 * Groups the textures, styles, labels, rects and button controls for a game-over panel into one
 * serializable container that Unity can show in the inspector; it has no behaviour and draws
 * nothing itself.
 */
using UnityEngine;
using System;

[Serializable]
public class GranRunGameOverGUI 
{
	public Texture2D	TexturePanel,
						TextureScore,
						TextureDistance,
						TextureCoins,
						TextureMultiplier,
						TextureStoreCount,
						TextureHighScoreStar,
						TextureHighScoreText;

	public GUIStyle		StyleDeathReasonText,
						StyleScoreText,
						StyleStatsText,
						StyleStoreCounterText;

	public GUILabelControl LabelDeathReason,
							LabelScoreText,
							LabelDistanceText,
							LabelCoinsText,
							LabelMultiplierText,
							LabelStoreCount;

	public GUITextureControl ControlBackPanel,
							 ControlScoreTitle,
							 ControlStoreCount;

	public GUIButtonControl		ButtonStore;

	/// <summary>
	/// These two are plain rectangles, not controls, so any drawing with them has to supply its own
	/// texture.
	/// </summary>
	public Rect RectHighScoreStar,
				RectHighScoreText;
	
	/// <summary>
	/// Twitter and Facebook each have a separate normal button and a coins button.
	/// </summary>
	public GUIButtonControl		ControlTwitterNormal,
								ControlFacebookNormal,
								ControlTwitterCoins,
								ControlFacebookCoins;


	public Texture2D			TextureLeftArrow,
								TextureRightArrow,
								TextureCharacterDot,
								TextureCharacterDotSelect,
								TexturePadlock;

	public GUITextureControl	ControlTexLeft,
								ControlTexRight,
								ControlPadlock;

	/// <summary>
	/// Its length is whatever gets assigned; this class never sizes the array.
	/// </summary>
	public GUITextureControl[]	SelectionDots;

	public GUIButtonControl		ControlRunAgainButton;

	public GUIButtonControl		ControlUnlockCostumeButton;
}
