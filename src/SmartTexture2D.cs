/*
 * Loads a Resources texture lazily on first access to Texture and keeps a static load count shared
 * by all instances.
 */
using UnityEngine;

[System.Serializable]
public class SmartTexture2D
{
	private Texture2D m_BaseTex;
	private static int m_LoadedTextures;

	public string m_TexturePath;
	private const string SDSuffix = "-sd";
	
	public float SizeMultiplier = 1.0f;
	
	public SmartTexture2D()
	{
		
	}
	
	public SmartTexture2D(string texturePath)
	{
		m_TexturePath = texturePath;
	}
	
	public Texture2D Texture 
	{
		get 
		{
			if (m_BaseTex == null)
			{
				LoadTexture();	
			}
			
			return m_BaseTex;
		}
	}
	
	public void LoadTexture()
	{
		if (m_TexturePath == string.Empty)
		{
			Debug.Log("Texture Path missing");
		}
		
		Texture2D returnTex = null;
		
		// At quality level 0 the path with the -sd suffix is tried first; if it is found,
		// SizeMultiplier becomes 2, which doubles the size callers draw it at.
		if (QualitySettings.GetQualityLevel() == 0)
		{
			returnTex = Resources.Load(string.Format("{0}{1}", m_TexturePath, SDSuffix), typeof(Texture2D)) as Texture2D;
		}
		
		if (returnTex == null)
		{
			returnTex = Resources.Load(m_TexturePath, typeof(Texture2D)) as Texture2D;
		}
		else
		{
			SizeMultiplier = 2;
		}

		if (returnTex == null)
		{
			Debug.Log(string.Format("Loaded texture at path ({0}) is null", m_TexturePath));
		}
		
		m_BaseTex = returnTex;
		
		m_LoadedTextures++;
	}
	
	public void Unload()
	{
		if (m_BaseTex != null)
		{
			m_LoadedTextures--;
			// Clearing the reference makes the next Texture access load it again.
			Resources.UnloadAsset(m_BaseTex);
			m_BaseTex = null;
		}
	}
}
