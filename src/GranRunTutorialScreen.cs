/*
 * Pairs each tutorial control with its texture and adds four arrow controls with their textures,
 * all in one serializable container.
 */
using UnityEngine;
using System;

[Serializable]
public class GranRunTutorialScreen 
{
	public GUITextureControl	ControlChavBashTexture,
								ControlJumpTexture,
								ControlSlideTexture,
								ControlCornerTexture,
								ControlTiltTexture,
								ControlMultiplierTexture;

	public Texture2D			ChavBashTex,
								JumpTex,
								SlideTex,
								CornerTex,
								TiltTex,
								MultiplierTex;
	
	/// <summary>
	/// Defaults to 1, and this class never changes it.
	/// </summary>
	public float				TutorialAlpha = 1f;

	public GUITextureControl	ControlUpArrow,
								ControlDownArrow,
								ControlLeftArrow,
								ControlRightArrow;
	
	public Texture2D			TexUpArrow,
								TexDownArrow,
								TexLeftArrow,
								TexRightArrow;
}
