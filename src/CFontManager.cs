/*
 * Maps a requested font size to the closest size in an inspector-set list, then loads that font
 * from Resources only when first asked. AVFontManager registers itself as the static Manager in
 * Awake, and GetFont scales the size by DrawingSettings before matching.
 */
using System;
using UnityEngine;

[Serializable]
public class AVFont
{
	private Font m_Font;
	public int Size;
	public string Name;
	
	public Font Load()
	{
		// A failed load leaves m_Font null, so the next call tries again.
		if (m_Font != null) return m_Font;
		m_Font = Resources.Load("Fonts/"+Name, typeof(Font)) as Font;
		return m_Font;
	}
}

public class AVFontManager : MonoBehaviour
{
    public static AVFontManager Manager;

    public AVFont[] FontList;

    public static Color color_AngryGranRunScoreYellow = new Color(1f, 0.8f, 0f, 1f);
    public static Color color_AngryGranRunBuyCoinsYellow = new Color(1f, 0.8f, 0f, 1f);

    private void Awake()
    {
        Manager = this;
    }

    public Font GetFont(string name, int targetSize)
    {
        if (FontList.Length > 0)
        {
            // With a multiplier of 1.5, size 20 gives a target of 30; against entries of 24 and
            // 32, 32 wins.
            float target = (targetSize * (DrawingSettings.ScaleType == AVScaleType.Width ? DrawingSettings.WidthMultiplier : DrawingSettings.HeightMultiplier));
            AVFont bestMatch = FontList[0];

            for (int i = 1; i < FontList.Length; ++i)
            {
                // Strict less-than keeps the earlier entry on a tie.
                if (Mathf.Abs(target - FontList[i].Size) < Mathf.Abs(target - bestMatch.Size))
                {
                    bestMatch = FontList[i];
                }
            }

            if (bestMatch != null)
            {
                return bestMatch.Load();
            }
        }
        else
        {
            Debug.LogError("AVFontManager: GetFont() - * No fonts in font list *");
        }

        return null;
    }
}
