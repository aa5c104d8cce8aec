using UnityEngine;

/// <summary>
/// Base class for screens kept by MenuScreenManager; subclasses override the hooks they need.
/// </summary>
public class MenuScreen
{
	/// <summary>
	/// Static, so every screen shares the fade texture set at the last push.
	/// </summary>
	private static Texture2D m_FadeTexture;
	private Rect m_ScreenRect;
	
	/// <summary>
	/// 메뉴 만들어지고 난 이후 동작
	/// </summary>	
	public MenuScreen()
   	{
       
   	}
	
	/// <summary>
	/// 메뉴가 활성화 될 때
	/// </summary>	
	public virtual void OnActive()
	{
	}
	
	/// <summary>
	/// 메뉴가 비활성화 될 때
	/// </summary>
	public virtual void OnResign()
	{
	}
		
	/// <summary>
	/// 메뉴가 push 될 때
	/// </summary>	
	public virtual void OnPush()
	{
		m_FadeTexture = DrawingSettings.FadeTexture;
		// Taken at push time, so a later change in screen size is not picked up until the next
		// push.
		m_ScreenRect = new Rect(0,0, Screen.width, Screen.height);
	}
	
	/// <summary>
	/// 메뉴가 pop 될 때
	/// </summary>	
	public virtual void OnPop()
	{
	}
	
	/// <summary>
	/// OnUpdate
	/// </summary>	
	public virtual void OnUpdate()
	{
		
	}
	
	/// <summary>
	/// 그리기
	/// </summary>	
	public virtual void OnDraw()
	{
	}
	
	/// <summary>
	/// 배경화면
	/// </summary>
	protected void DrawFadedBackground()
	{
		GUI.DrawTexture(m_ScreenRect, m_FadeTexture);
	}
}
