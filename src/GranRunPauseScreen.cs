/*
 * Serializable set of texture and label controls for the pause screen's panel and stats.
 */
using UnityEngine;
using System;

[Serializable]
public class GranRunPauseScreen 
{	
	public GUITextureControl ControlBackPanel,
							 ControlScoreTitle;

	public GUILabelControl LabelScoreText,
							LabelDistanceText,
							LabelCoinsText,
							LabelMultiplierText;
}
