// Stand-in of the engine (UnityEngine), not the engine itself: the immediate-mode GUI. Nothing is
// rendered; what a frame draws is recorded in EngineHost.drawn for the host to read, and a button
// is pressed when the mouse button is released over it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { LowerCenter }

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
		public TextAnchor alignment;
		public bool wordWrap;
		public Vector2 contentOffset;

		/// <summary>A plain measure: 10 pixels a character, 20 high.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			return new Vector2(content.text.Length * 10, 20);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>One drawing call of a frame, with its rect on the screen.</summary>
	public struct GUIDraw
	{
		public string Kind;
		public Rect Rect;
		public Texture Image;
		public string Text;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin s_Skin;
		static readonly Stack<Vector2> s_Offsets = new Stack<Vector2>();
		static Vector2 s_Offset;

		public static GUISkin skin
		{
			get { return s_Skin ?? (s_Skin = new GUISkin()); }
			set { s_Skin = value; }
		}

		internal static void Reset()
		{
			s_Offsets.Clear();
			s_Offset = Vector2.zero;
		}

		static Rect Record(string kind, Rect rect, Texture image, string text)
		{
			Rect onScreen = new Rect(rect.x + s_Offset.x, rect.y + s_Offset.y, rect.width, rect.height);
			EngineHost.drawn.Add(new GUIDraw { Kind = kind, Rect = onScreen, Image = image, Text = text });
			return onScreen;
		}

		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, image, null); }
		public static void Label(Rect position, string text) { Record("Label", position, null, text); }
		public static void Box(Rect position, string text) { Record("Box", position, null, text); }

		/// <summary>True when the mouse button is released this frame inside the button on the screen.</summary>
		public static bool Button(Rect position, string text)
		{
			Rect onScreen = Record("Button", position, null, text);
			return !Input.GetMouseButton(0) && Input.mouseButtonsHeldLastFrame[0] && onScreen.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		static void Push(float x, float y)
		{
			s_Offsets.Push(s_Offset);
			s_Offset = new Vector2(s_Offset.x + x, s_Offset.y + y);
		}

		static void Pop() { s_Offset = s_Offsets.Pop(); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", clientRect, null, text);
			Push(clientRect.x, clientRect.y);
			func(id);
			Pop();
			return clientRect;
		}

		public static void BringWindowToFront(int windowID) { }

		/// <summary>Clamps the scroll position to the content, then draws the content shifted by it.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, System.Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, System.Math.Max(0, viewRect.height - position.height));
			Push(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() { Pop(); }
	}
}
