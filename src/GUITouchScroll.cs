/*
 * Draws a vertically scrolling list of store rows in an IMGUI window while the game is in the
 * MenuStore state. The list scrolls by touch drag, by held keyboard arrows, or by mouse presses on
 * two areas at the right edge. Touch events from InputManager add each drag to scrollPosition and
 * ScrollOffset and record a velocity. OnUpdate is not a Unity message, so it runs only when other
 * code calls it; it applies decaying inertia after release and springs ScrollOffset back into the
 * content range, which yields FinalScrollOffset. OnGUI then lays out each visible
 * GUITouchScrollButton shifted by FinalScrollOffset, and presses a row only if the last touch was
 * not a drag.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUITouchScroll : MonoBehaviour
{
    /// <summary>
    /// Scroll distance built up from drags and inertia, kept alongside scrollPosition.y; when it
    /// leaves the range 0 to GetMaxHeightForWindow(), the excess drives the overscroll shift and
    /// the spring-back in OnUpdate.
    /// </summary>
    private float ScrollOffset;
    /// <summary>
    /// Vertical shift given to the first row in DoWindow: zero inside the range, positive when
    /// overscrolled above the top, negative past the bottom. OnUpdate recomputes it from zero on
    /// every call.
    /// </summary>
    private float FinalScrollOffset;

    #region Constants
    /// <summary>
    /// Per-event cap on drag distance; it also bounds the coasting velocity, since that velocity is
    /// the last clamped distance.
    /// </summary>
    private const float MaxScrollAmount = 45.0f;
    private const float TouchMultiplier = 1.5f;
    private const float DeadZone = 1.0f;

    //for inertia
    private const float ScrollGravity = 40;

    //so we rebound back in
    private const float ScrollReboundDamping = 3.0f;
    private const float inertiaDuration = 0.5f;
    #endregion

    //GUI Skin
    public GUISkin optionsSkin;
    public GUIStyle rowSelectedStyle;
    public Texture2D UpArrow = null;
    public Texture2D DownArrow = null;
    private float scrollVelocity;
    private float timeTouchPhaseEnded;

    //public
    public Vector2 scrollPosition;
    public int numRows = 0;
    public Vector2 rowSize;
    public float rowSpacing = 0;
    public Vector2 windowMargin;
    public Vector2 listMargin;

    //private
    private Rect windowRect = new Rect();
    private int selected = -1;
    /// <summary>
    /// Rows in display order; their count sets the content height, the maximum scroll and the
    /// down-arrow test.
    /// </summary>
    public List<GUITouchScrollButton> m_Buttons = new List<GUITouchScrollButton>();
    bool arrowsUp = true;

    //Rendering Arrows
    private float m_ArrowXPos;
    private float m_ArrowWidth;
    private float m_ArrowHeight;
    private float m_UpArrowYPos;
    private float m_DownArrowYPos;
    private float m_ArrowOffset;

    //Scroll
    bool m_IsTouching = false;
    /// <summary>
    /// Pixels added per frame while coasting; set to the last drag distance on each move and zeroed
    /// when a touch begins.
    /// </summary>
    float m_CurrentScrollVelocity = 0;
    /// <summary>
    /// Sum of absolute scaled drag distances in the current touch, compared with DeadZone on
    /// release to tell a drag from a tap.
    /// </summary>
    float m_AmountMoved = 0;
    /// <summary>
    /// True when the last released touch was a drag; DoWindow then ignores clicks. It keeps its
    /// value until the next release in MenuStore.
    /// </summary>
    bool moving = false;
    /// <summary>
    /// Scales the skin offsets and arrow geometry by DrawingSettings.HeightMultiplier and
    /// subscribes to touch events. UpArrow must be assigned and an InputManager must exist in the
    /// scene; the arrow positions sit 80 scaled pixels above and below the middle of the screen.
    /// </summary>
    void Start()
    {
        optionsSkin.box.contentOffset = new Vector2(105 * DrawingSettings.HeightMultiplier, 18 * DrawingSettings.HeightMultiplier);
        optionsSkin.button.contentOffset = new Vector2(105 * DrawingSettings.HeightMultiplier, 18 * DrawingSettings.HeightMultiplier);
        m_ArrowWidth = UpArrow.width * DrawingSettings.HeightMultiplier;
        m_ArrowHeight = UpArrow.height * DrawingSettings.HeightMultiplier;
        m_ArrowXPos = Screen.width - m_ArrowWidth;
        m_UpArrowYPos = (Screen.height / 2) - (80f * DrawingSettings.HeightMultiplier);
        m_DownArrowYPos = (Screen.height / 2) + (80f * DrawingSettings.HeightMultiplier);

        InputManager tempManager = FindObjectOfType(typeof(InputManager)) as InputManager;
        tempManager.TouchMoved += OnTouchMoved;
        tempManager.TouchEnded += OnTouchEnded;
        tempManager.TouchBegin += OnTouchBegin;
    }

    /// <summary>
    /// Not gated by game state, so every new touch stops coasting and starts a fresh drag tally.
    /// </summary>
    private void OnTouchBegin(object sender, Touch t)
    {
        m_CurrentScrollVelocity = 0;
        m_IsTouching = true;
        m_AmountMoved = 0;
    }

    /// <summary>
    /// Moves the list by the finger's vertical delta, scaled by TouchMultiplier and clamped to plus
    /// or minus MaxScrollAmount. Example: a delta of 40 gives 60, which is clamped to 45; a delta
    /// of -10 gives -15.
    /// </summary>
    private void OnTouchMoved(object sender, Touch t)
    {
        if (GameData.GameState == GameState.MenuStore)
        {
            m_IsTouching = true;

            // DeadZone is 1.0, so that factor leaves the delta unchanged and only TouchMultiplier
            // (1.5) scales it.
            var distanceMoved = (t.deltaPosition.y * DeadZone) * TouchMultiplier;

            if (distanceMoved < -MaxScrollAmount)
            {
                distanceMoved = -MaxScrollAmount;
            }

            if (distanceMoved > MaxScrollAmount)
            {
                distanceMoved = MaxScrollAmount;
            }

            scrollPosition.y += distanceMoved;
            ScrollOffset += distanceMoved;
            m_CurrentScrollVelocity = distanceMoved;
            m_AmountMoved += Mathf.Abs(distanceMoved);
        }
    }

    private void OnTouchEnded(object sender, Touch t)
    {
        if (GameData.GameState == GameState.MenuStore)
        {
            // Clearing the flag lets OnUpdate start inertia and the rebound on its next call.
            // Example: a drag of 0.5 pixels in total counts as 0.75 after scaling, which is not
            // above DeadZone, so the release still counts as a tap.
            m_IsTouching = false;
            // A touch that scrolled the list is not a press of the row under it.
            moving = m_AmountMoved > DeadZone;
            m_AmountMoved = 0;
        }

    }

    /// <summary>
    /// Keyboard and arrow-area scrolling move scrollPosition at 800 pixels per second but leave
    /// ScrollOffset alone, so they never trigger the overscroll spring.
    /// </summary>
    public void OnUpdate()
    {
        if (Input.GetKey(KeyCode.DownArrow))
        {
            scrollPosition.y += 800.0f*Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            scrollPosition.y -= 800.0f*Time.deltaTime;
        }
        //Up Arrow
        Rect upArrowRect = new Rect(Screen.width - 80, Screen.height / 2 - 100, 80f, 80f);
        // Input.mousePosition counts y from the bottom, while Rect uses GUI space with y from the
        // top, hence the flip. The area is an 80 by 80 box at the right edge, spanning 100 to 20
        // pixels above the middle.
        if (upArrowRect.Contains(new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y)) && Input.GetMouseButton(0))
        {
            scrollPosition.y -= 800.0f*Time.deltaTime;
        }
       
        //Down Arrow
        Rect downArrowRect = new Rect(Screen.width - 80, Screen.height / 2 + 40, 80f, 80f);
        // Same test for the area spanning 40 to 120 pixels below the middle of the screen.
        if (downArrowRect.Contains(new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y)) && Input.GetMouseButton(0))
        {
            scrollPosition.y += 800.0f*Time.deltaTime;
        }

        // Resets a NaN scroll position so that it does not carry into later frames.
        if(float.IsNaN(scrollPosition.y))
            scrollPosition = new Vector2(0,0);

        if (GameData.GameState == GameState.MenuStore)
        {
            // Ping-pongs m_ArrowOffset between 0 and 5 at 50 per second, about a tenth of a second
            // each way.
            if (arrowsUp)
            {
                m_ArrowOffset += 50 * Time.deltaTime;
                if (m_ArrowOffset > 5f)
                {
                    m_ArrowOffset = 5f;
                    arrowsUp = false;
                }
            }
            else
            {
                m_ArrowOffset -= 50 * Time.deltaTime;

                if (m_ArrowOffset < 0f)
                {
                    m_ArrowOffset = 0;
                    arrowsUp = true;
                }
            }

            // Scrolling!

            if (m_CurrentScrollVelocity >= -DeadZone && m_CurrentScrollVelocity <= DeadZone)
            {
                m_CurrentScrollVelocity = 0.0f;
            }

            // While the finger is down, the velocity only records the last drag, and coasting
            // starts after release. The velocity is applied per frame and loses ScrollGravity per
            // second. Example: 45 at 60 fps drops by about 0.67 each frame and reaches the dead
            // zone after roughly 66 frames.
            if (!m_IsTouching)
            {
                // Each branch zeroes the velocity once it enters the dead zone, so it does not
                // cross zero and reverse.
                if (m_CurrentScrollVelocity < -DeadZone)
                {
                    m_CurrentScrollVelocity += ScrollGravity * Time.deltaTime;
                    if (m_CurrentScrollVelocity > -DeadZone)
                    {
                        m_CurrentScrollVelocity = 0;
                    }
                }

                if (m_CurrentScrollVelocity > DeadZone)
                {
                    m_CurrentScrollVelocity -= ScrollGravity * Time.deltaTime;
                    if (m_CurrentScrollVelocity < DeadZone)
                    {
                        m_CurrentScrollVelocity = 0;
                    }
                }

                scrollPosition.y += m_CurrentScrollVelocity;
                ScrollOffset += m_CurrentScrollVelocity;
            }
        }
        else
        {
            //So we don't have a sudden snap back when entering the menu
            m_IsTouching = false;
            m_AmountMoved = 0;
            m_CurrentScrollVelocity = 0;
        }

        // Horizontal scrolling is locked. FinalScrollOffset becomes nonzero below only when
        // ScrollOffset is outside the range 0 to the maximum.
        scrollPosition.x = 0;
        FinalScrollOffset = 0;
        if (ScrollOffset < 0)
        {
            if (!m_IsTouching)
            {
                // Springs back toward 0 by a fraction of Time.deltaTime times 3 of the gap each
                // frame. Example: -60 at 60 fps moves 5% to -57, so FinalScrollOffset becomes 57
                // and the rows draw 57 pixels lower.
                ScrollOffset = Mathf.Lerp(ScrollOffset, 0, Time.deltaTime * ScrollReboundDamping);
            }

            // Overscroll is capped at 80 pixels beyond either end, and hitting the cap also stops
            // coasting.
            if (ScrollOffset < -80)
            {
                ScrollOffset = -80;
                m_CurrentScrollVelocity = 0;
            }

            FinalScrollOffset = -ScrollOffset;
        }

        // When the content is shorter than the list, the maximum is negative, so this branch can
        // also apply after the one above; its FinalScrollOffset is then the one kept.
        if (ScrollOffset > (GetMaxHeightForWindow()))
        {
            if (!m_IsTouching)
            {
                ScrollOffset = Mathf.Lerp(ScrollOffset, GetMaxHeightForWindow(), Time.deltaTime * ScrollReboundDamping);
            }

            if (ScrollOffset > GetMaxHeightForWindow() + 80)
            {
                ScrollOffset = GetMaxHeightForWindow() + 80;
                m_CurrentScrollVelocity = 0;
            }

            // Negative here, which draws the rows higher by the overscroll amount.
            FinalScrollOffset = GetMaxHeightForWindow() - ScrollOffset;
        }
    }

    /// <summary>
    /// Full content height, counting one spacing per row, minus the list's inner height. Example:
    /// 10 rows of 100 with spacing 10, an 800-high window and listMargin.y of 50 give 1100 - 700 =
    /// 400. windowRect stays empty until OnDraw first runs, so until then this returns the whole
    /// content height.
    /// </summary>
    float GetMaxHeightForWindow()
    {
        return m_Buttons.Count * rowSize.y + m_Buttons.Count * rowSpacing - (windowRect.height - 2.0f * listMargin.y);
    }

    void OnGUI()
    {
        OnDraw();
    }

	/// <summary>
	/// Draws only in MenuStore. The window fills the screen minus windowMargin on each side, its
	/// contents come from DoWindow, and it is raised each call so it stays in front of other IMGUI
	/// windows.
	/// </summary>
	public void OnDraw()
	{	
        if (GameData.GameState == GameState.MenuStore)
        {
            GUI.skin = optionsSkin;
            //Fullscreen for touch
            windowRect = new Rect(windowMargin.x, windowMargin.y, Screen.width - 2.0f * windowMargin.x, Screen.height - 2.0f * windowMargin.y);
            GUI.Window(0, windowRect, DoWindow, string.Empty);
            GUI.BringWindowToFront(0);
        }
	}

    /// <summary>
    /// True once the view has scrolled down from the top at all.
    /// </summary>
    public bool CanShowUpArrow()
    {
        return scrollPosition.y > 0;
    }

    /// <summary>
    /// Uses the same bound as GetMaxHeightForWindow, but compares it with scrollPosition.y instead
    /// of ScrollOffset.
    /// </summary>
    public bool CanShowDownArrow()
    {
        return scrollPosition.y < m_Buttons.Count * rowSize.y + m_Buttons.Count * rowSpacing - (windowRect.height - 2.0f * listMargin.y);
    }

	// Make the contents of the window.
	void DoWindow(int windowID)
	{
        // The list sits inside the window, inset by listMargin; the container height counts
        // spacing only between rows.
        Vector2 listSize = new Vector2(windowRect.width - 2.0f * listMargin.x, windowRect.height - 2.0f * listMargin.y);
		Rect listRect = new Rect(listMargin.x, listMargin.y, listSize.x, listSize.y);
		Rect containerRect = new Rect(0, 0, rowSize.x,  m_Buttons.Count * rowSize.y + (m_Buttons.Count-1) * rowSpacing);
		
        scrollPosition = GUI.BeginScrollView(listRect, scrollPosition, containerRect, false, false);
		// Rows start at FinalScrollOffset, so overscroll shows as the whole list sliding, and they
		// are centred on the screen width.
		Rect rowPos = new Rect(Screen.width/2 - rowSize.x/2, FinalScrollOffset, rowSize.x, rowSize.y);
		
		// HasClicked both draws a row and reports a click, so a row outside the visible band is
		// neither drawn nor pressable, and a click that follows a drag is drawn but discarded.
		for ( var i = 0; i < m_Buttons.Count; i++ )
		{
			//if the row is on screen, draw it. Else skip for speed
			if (rowPos.yMax >= scrollPosition.y && rowPos.yMin <= scrollPosition.y + listRect.height)
			{				
				//check for clicking
                bool clicked = m_Buttons[i].HasClicked(rowPos);
				
				//test for click
				if(clicked && !moving)
					m_Buttons[i].Press();
			}
			
			//increment rowrect, ready for next row
			rowPos.y += (rowSize.y + rowSpacing);
		}
		
		GUI.EndScrollView();
	}
	
	/// <summary>
	/// Maps a screen-space touch with y counted from the bottom to a row index: flip y, add the
	/// scroll, remove both top margins, then divide by the row height without spacing. Example:
	/// screen height 1000, touch y 700, scroll 150, margins 20 and 30, rows 100 tall give (300 +
	/// 150 - 50) / 100 = 4. The result is capped at m_Buttons.Count, one past the last row.
	/// </summary>
	int TouchToRowIndex(Vector2 touchPos)
	{
		//reverse the y touch position to match to the row index
		
		float yTouch = Screen.height - touchPos.y;
		
		//add the scroll value to the index to compensate for the scroll position
		yTouch += this.scrollPosition.y;
		
		//add the top margin
		yTouch -= windowMargin.y;
		
		//remove header margin
		yTouch -= listMargin.y;
		
		// get the expected row index and return
		int rowIndex = (int)(yTouch / (rowSize.y));
		
		//check else if we're clicked on an invalid row (greater than the max)
		rowIndex = Mathf.Min(rowIndex, m_Buttons.Count);
		
		return rowIndex;
	}
}

/// <summary>
/// One store row: its label, icon, price and a Level whose meaning depends on type, plus the action
/// that Press runs. The static textures are shared by every row and must be set before any row is
/// drawn.
/// </summary>
[System.Serializable]
public class GUITouchScrollButton
{
    public enum TouchScrollButtonType
    {
        Level,
        Quantity,
        OneOff,
        PermanentAbility
    }

    public TouchScrollButtonType type;

    public delegate void ButtonFunction();
    /// <summary>
    /// For OneOff rows at Level 0, swaps the price and Buy art for the StoreGoToPack art; clicking
    /// is unaffected.
    /// </summary>
    public bool InAppLocked = false;
    ButtonFunction m_ButtonFunction;

    public string Text;
    Texture2D Icon;
    float m_IconWidth;
    float m_IconHeight;
    public Vector2 IconOffset = Vector2.zero;

    /// <summary>
    /// For Level rows, -1 draws no bar, 0 to 4 are clickable with upgrade art, and 5 or more draw a
    /// non-clickable box with FullyUpgradedTexture. Quantity rows show it as a count, and OneOff
    /// and PermanentAbility rows pick their art by it.
    /// </summary>
    public int Level = -1;
    public int MonetaryAmount;

    /// <summary>
    /// Indexed by Level for Level rows; element 0 also sets the bar size and position for every
    /// type that computes one.
    /// </summary>
    public static Texture2D[] LevelBars = null;

    /// <summary>
    /// Per-level labels that replace Text whenever Level is a valid index into them.
    /// </summary>
    public string[] LevelDescriptions;

    public static SmartTexture2D UpgradeTextButton;
    public static SmartTexture2D UpgradeMoneyIcon;
    public static SmartTexture2D FullyUpgradedTexture;
    public static SmartTexture2D BuyTextButton;
    public static SmartTexture2D QuantityTexture;
    public static SmartTexture2D StoreEquippedTexture;
    public static SmartTexture2D StoreEquipTexture;
    public static SmartTexture2D StoreGoToPack;

    public GUITouchScrollButton(ButtonFunction buttonFunction, string text)
    {
        m_ButtonFunction = buttonFunction;
        Text = text;
    }

    /// <summary>
    /// Runs the stored action, or does nothing if none was given.
    /// </summary>
    public void Press()
    {
        if (m_ButtonFunction!=null)
            m_ButtonFunction();
    }

    /// <summary>
    /// Caches the icon size scaled by HeightMultiplier; HasClicked lays the icon out with these
    /// sizes, which stay zero until this is called.
    /// </summary>
    public void SetIcon(Texture2D icon)
    {
        Icon = icon;
        m_IconWidth = Icon.width * DrawingSettings.HeightMultiplier;
        m_IconHeight = Icon.height * DrawingSettings.HeightMultiplier;
    }

    /// <summary>
    /// Right-aligns MonetaryAmount so that it ends 25 scaled pixels inside the row's right edge,
    /// measured with the current skin's label style. UpgradeMoneyIcon is drawn at 75% size, 5
    /// scaled pixels to the left of the text and centred on the 100-pixel-high label box.
    /// </summary>
    public void DrawMoney(Rect buttonRect)
    {
        float moneyTextWidth = GUI.skin.label.CalcSize(new GUIContent(AVUtility.NumberWithCommas(MonetaryAmount))).x;
        Rect rect = new Rect(buttonRect.x - moneyTextWidth + buttonRect.width - 25 * DrawingSettings.HeightMultiplier, buttonRect.y, moneyTextWidth, 100 * DrawingSettings.HeightMultiplier);

        GUI.Label(rect, AVUtility.NumberWithCommas(MonetaryAmount));
        float texWidth = UpgradeMoneyIcon.Texture.width * UpgradeMoneyIcon.SizeMultiplier * 0.75f * DrawingSettings.HeightMultiplier;
        float texHeight = UpgradeMoneyIcon.Texture.height * UpgradeMoneyIcon.SizeMultiplier * 0.75f * DrawingSettings.HeightMultiplier;

        GUI.DrawTexture(new Rect(rect.x - texWidth - 5 * DrawingSettings.HeightMultiplier, rect.y + (rect.height / 2) - (texHeight / 2), texWidth, texHeight), UpgradeMoneyIcon.Texture);
    }

    /// <summary>
    /// Draws the whole row and returns true when its button reports a click. A row that cannot be
    /// clicked is drawn as a Box, so it never returns true.
    /// </summary>
    public bool HasClicked(Rect displayRect)
    {
        bool clickStatus = false;

        // Clickable unless it is a Level row whose Level is outside 0 to 4.
        if ((Level > -1 && Level < 5) || type != TouchScrollButtonType.Level)
        {
            clickStatus = true;
        }

        bool wasPressed = false;

        string text = Text;
        if (LevelDescriptions != null && Level >= 0 && Level < LevelDescriptions.Length)
        {
            text = LevelDescriptions[Level];
        }

        if (clickStatus)
        {
            wasPressed = GUI.Button(displayRect, text);
        }
        else
        {
            GUI.Box(displayRect, text);
        }

        // The icon is centred on a point 65 scaled pixels from the row's left edge and on the
        // row's vertical middle, then shifted by IconOffset.
        GUI.DrawTexture(new Rect(displayRect.x + 65 * DrawingSettings.HeightMultiplier - m_IconWidth / 2f + IconOffset.x * DrawingSettings.HeightMultiplier, displayRect.y + displayRect.height / 2f - m_IconHeight / 2f + IconOffset.y * DrawingSettings.HeightMultiplier, m_IconWidth,
            m_IconHeight), Icon);

        if (type == TouchScrollButtonType.Level)
        {
            if (Level > -1)
            {
                float barHeight = LevelBars[0].height * DrawingSettings.HeightMultiplier;
                float barWidth = LevelBars[0].width * DrawingSettings.HeightMultiplier;

                float barXPos = displayRect.x + 100 * DrawingSettings.HeightMultiplier + 11 * DrawingSettings.HeightMultiplier;
                float barYPos = displayRect.y + (displayRect.height / 1.5f) - barHeight / 2f + 12 * DrawingSettings.HeightMultiplier;

                // LevelBars must hold an entry at index Level, which means index 5 when a row
                // reaches Level 5.
                GUI.DrawTexture(new Rect(barXPos, barYPos, barWidth, barHeight), LevelBars[Level]);

                if (Level < 5)
                {
                    float texWidth = UpgradeTextButton.Texture.width * UpgradeTextButton.SizeMultiplier * DrawingSettings.HeightMultiplier;
                    float texHeight = UpgradeTextButton.Texture.height * UpgradeTextButton.SizeMultiplier * DrawingSettings.HeightMultiplier;

                    float upgradeBtnXPos = displayRect.x + displayRect.width - 30 * DrawingSettings.HeightMultiplier - texWidth;

                    GUI.DrawTexture(new Rect(upgradeBtnXPos, barYPos, texWidth, texHeight), UpgradeTextButton.Texture);

                    DrawMoney(displayRect);
                }
                else
                {
                    float texHeight = FullyUpgradedTexture.Texture.height * FullyUpgradedTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;
                    float texWidth = FullyUpgradedTexture.Texture.width * FullyUpgradedTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;

                    GUI.DrawTexture(new Rect(displayRect.x + displayRect.width - texWidth - 30 * DrawingSettings.HeightMultiplier, displayRect.y + (displayRect.height / 2) - (texHeight / 2), texWidth, texHeight), FullyUpgradedTexture.Texture);
                }
            }
        }

        if (type == TouchScrollButtonType.Quantity)
        {
            float barHeight = LevelBars[0].height * DrawingSettings.HeightMultiplier;
            float barWidth = LevelBars[0].width * DrawingSettings.HeightMultiplier;

            float barXPos = displayRect.x + 100 * DrawingSettings.HeightMultiplier + 11 * DrawingSettings.HeightMultiplier;
            float barYPos = displayRect.y + (displayRect.height / 1.5f) - barHeight / 2f + 8 * DrawingSettings.HeightMultiplier;

            float quantityWidth = QuantityTexture.Texture.width * QuantityTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;
            float quantityHeight = QuantityTexture.Texture.height * QuantityTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;

            GUI.DrawTexture(new Rect(barXPos, barYPos + 5 * DrawingSettings.HeightMultiplier, quantityWidth, quantityHeight), QuantityTexture.Texture);

            // Level is printed as the count, just right of the quantity art.
            GUI.Label(new Rect(barXPos + quantityWidth, displayRect.y + 35 * DrawingSettings.HeightMultiplier, displayRect.width, displayRect.height), Level.ToString());

            float texWidth = BuyTextButton.Texture.width * BuyTextButton.SizeMultiplier * DrawingSettings.HeightMultiplier;
            float texHeight = BuyTextButton.Texture.height * BuyTextButton.SizeMultiplier * DrawingSettings.HeightMultiplier;

            // The Buy art is right-aligned inside the slot the unscaled upgrade art would take:
            // the slot's left edge plus the slot width minus the Buy width, so it ends 30 scaled
            // pixels from the row's right edge.
            float quantityButtonsXPos = displayRect.x + displayRect.width - 30 * DrawingSettings.HeightMultiplier - UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier;

            GUI.DrawTexture(new Rect(quantityButtonsXPos + (UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier - texWidth), barYPos, texWidth, texHeight), BuyTextButton.Texture);

            DrawMoney(displayRect);
        }

        if (type == TouchScrollButtonType.OneOff)
        {
            float barHeight = LevelBars[0].height * DrawingSettings.HeightMultiplier;
            float barWidth = LevelBars[0].width * DrawingSettings.HeightMultiplier;

            float barXPos = displayRect.x + 100 * DrawingSettings.HeightMultiplier + 11 * DrawingSettings.HeightMultiplier;
            float barYPos = displayRect.y + (displayRect.height / 1.5f) - barHeight / 2f + 8 * DrawingSettings.HeightMultiplier;

            // At Level 0 the row shows either the price and Buy art or, when InAppLocked, the pack
            // art centred vertically.
            if (Level == 0)
            {
                if (!InAppLocked)
                {
                    DrawMoney(displayRect);

                    float texWidth = BuyTextButton.Texture.width * BuyTextButton.SizeMultiplier * DrawingSettings.HeightMultiplier;
                    float texHeight = BuyTextButton.Texture.height * BuyTextButton.SizeMultiplier * DrawingSettings.HeightMultiplier;

                    float buyBtnXPos = displayRect.x + displayRect.width - 30 * DrawingSettings.HeightMultiplier - UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier;

                    GUI.DrawTexture(new Rect(buyBtnXPos + (UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier - texWidth), barYPos, texWidth, texHeight), BuyTextButton.Texture);
                }
                else
                {
                    //Goes to in app purchase page text
                    float texWidth = StoreGoToPack.Texture.width * StoreGoToPack.SizeMultiplier * DrawingSettings.HeightMultiplier;
                    float texHeight = StoreGoToPack.Texture.height * StoreGoToPack.SizeMultiplier * DrawingSettings.HeightMultiplier;

                    float buyBtnXPos = displayRect.x + displayRect.width - 30 * DrawingSettings.HeightMultiplier - UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier;

                    GUI.DrawTexture(new Rect(buyBtnXPos + (UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier - texWidth), displayRect.y + (displayRect.height / 2) - (texHeight / 2), texWidth, texHeight), StoreGoToPack.Texture);
                }
            }

            if (Level == 1)
            {
                //ready to equip

                float texHeight = StoreEquipTexture.Texture.height * StoreEquipTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;
                float texWidth = StoreEquipTexture.Texture.width * StoreEquipTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;

                float equipBtnXPos = displayRect.x + displayRect.width - 30 * DrawingSettings.HeightMultiplier - UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier;

                GUI.DrawTexture(new Rect(equipBtnXPos + (UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier - texWidth), barYPos, texWidth, texHeight), StoreEquipTexture.Texture);
            }

            if (Level == 2)
            {
                //equipped 

               
                float texHeight = StoreEquippedTexture.Texture.height * StoreEquippedTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;
                float texWidth = StoreEquippedTexture.Texture.width * StoreEquippedTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;

                float equippedBtnXPos = displayRect.x + displayRect.width - 30 * DrawingSettings.HeightMultiplier - UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier;

                GUI.DrawTexture(new Rect(equippedBtnXPos + (UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier - texWidth), barYPos, texWidth, texHeight), StoreEquippedTexture.Texture);
            }
        }

        // At Level 0 only the price is shown; at Level 1 the equipped art is shown.
        if (type == TouchScrollButtonType.PermanentAbility)
        {
            if (Level == 0)
            {
                DrawMoney(displayRect);
            }

            if (Level == 1)
            {
                float barHeight = LevelBars[0].height * DrawingSettings.HeightMultiplier;
                float barWidth = LevelBars[0].width * DrawingSettings.HeightMultiplier;

                float barXPos = displayRect.x + 100 * DrawingSettings.HeightMultiplier + 11 * DrawingSettings.HeightMultiplier;
                float barYPos = displayRect.y + (displayRect.height / 1.5f) - barHeight / 2f + 8 * DrawingSettings.HeightMultiplier;

                //Equipped
                float texHeight = StoreEquippedTexture.Texture.height * StoreEquippedTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;
                float texWidth = StoreEquippedTexture.Texture.width * StoreEquippedTexture.SizeMultiplier * DrawingSettings.HeightMultiplier;

                float equippedBtnXPos = displayRect.x + displayRect.width - 30 * DrawingSettings.HeightMultiplier - UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier;

                GUI.DrawTexture(new Rect(equippedBtnXPos + (UpgradeTextButton.Texture.width * DrawingSettings.HeightMultiplier - texWidth), barYPos, texWidth, texHeight), StoreEquippedTexture.Texture);
            }
        }
        return wasPressed;
    }
}
