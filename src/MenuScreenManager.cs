using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only the top screen on the stack gets update and draw calls.
/// </summary>
public class MenuScreenManager 
{
	private Stack<MenuScreen> m_MenuStack = new Stack<MenuScreen>();

	public MenuScreenManager()
	{
	}
	
	/// <summary>
	/// Menu화면 활성화
	/// </summary>	
	public void RegisterScreen(MenuScreen screen)
	{
		// The screen being covered is resigned before the new one is pushed.
		if (m_MenuStack.Count > 0)
		{
			m_MenuStack.Peek().OnResign();
		}
		
		m_MenuStack.Push(screen);
		screen.OnPush();
	}
	
	/// <summary>
	/// Menu화면 비활성화
	/// </summary>	
	public void DestroyScreen()
	{
		// The screen uncovered, if any, is made active again.
		MenuScreen screen = m_MenuStack.Pop();
		screen.OnPop();
		if (m_MenuStack.Count > 0)
		{
			m_MenuStack.Peek().OnActive();
		}
	}
	
	/// <summary>
	/// 실행
	/// </summary>	
	public void OnUpdate()
	{
		// Peek throws if no screen has been registered.
		m_MenuStack.Peek().OnUpdate();
	}
	
	/// <summary>
	/// 그리기
	/// </summary>	
	public void OnDraw()
	{
		m_MenuStack.Peek().OnDraw();
	}
}
