/*
 * Turns raw touches on finger 0 into events and swipe gestures. Each Update raises TouchBegin,
 * TouchMoved and TouchEnded for the matching phases. It also sums the finger's movement until it
 * passes a threshold, queues one swipe per touch, and drains the queue through TouchSwipe in the
 * same frame. A double tap sets a flag that HasDoubleTapped reads and clears. The static Instance
 * is set in Awake, so it refers to the last InputManager to wake.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour {
	private Vector2 m_PositionTrack = new Vector2();
	private bool m_Tracking = true;
	/// <summary>
	/// The defaults of 20 are kept on screens 960 pixels or taller; Start rescales them on shorter
	/// screens.
	/// </summary>
	private float MinXSwipeDelta = 20;
	private float MinYSwipeDelta = 20;
	private const float DefaultXSwipeDelta = 30;
	private const float DefaultYSwipeDelta = 20;
	private List<Swipe> m_SwipeQueue = new List<Swipe>();

	public enum Swipe {
		None,
		Up,
		Left,
		Down,
		Right
	};
	
	public static InputManager Instance;
	
	bool m_HasDoubleTapped = false;
	float m_DoubleTapCountdown = 0.0f;
	
	public bool Updating;
	
	// Events (use 'C#' style events! Most of the examples you find will be UnityScript (Javascript))
	public event TouchBeginEventHandler		TouchBegin;
	public event TouchMovedEventHandler		TouchMoved;
	public event TouchEndedEventHandler		TouchEnded;
	public event TouchSwipeEventHandler		TouchSwipe;
	
	/*********************************************************/
	// Event trigger points
	/*********************************************************/

	public virtual void OnTouchBegin(Touch t)			{ if(TouchBegin != null) TouchBegin(this, t); }
	public virtual void OnTouchMoved(Touch t)			{ if(TouchMoved != null) TouchMoved(this, t); }
	public virtual void OnTouchEnded(Touch t)			{ if(TouchEnded != null) TouchEnded(this, t); }
	public virtual void OnTouchSwipe(Swipe s)			{ if(TouchSwipe != null) TouchSwipe(this, s); }

	/*********************************************************/


	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		if (Screen.height < 960)
		{
			// On a short screen the horizontal threshold starts from 30 rather than 20 before
			// scaling.
			MinXSwipeDelta = DefaultXSwipeDelta * DrawingSettings.HeightMultiplier;
			MinYSwipeDelta = DefaultYSwipeDelta * DrawingSettings.HeightMultiplier;
		}
	}

	void Update()
	{
		if (m_DoubleTapCountdown > 0)
		{
			m_DoubleTapCountdown -= Time.deltaTime;
		}

		foreach(Touch t in Input.touches)
		{
			if (t.fingerId == 0)
			{
				// After a double tap, further taps are ignored for 0.5 seconds, using the
				// countdown set below.
				if (m_DoubleTapCountdown <= 0.0f)
				{
					if (t.tapCount >= 2)
					{
						m_HasDoubleTapped = true;
						m_DoubleTapCountdown = 0.5f;
					}
				}

				if(t.phase == TouchPhase.Began)
				{
					OnTouchBegin(t);
				}
	
				if(t.phase == TouchPhase.Moved)
				{
					OnTouchMoved(t);

					if (m_Tracking)
					{
						m_PositionTrack += t.deltaPosition;

						Swipe s = DetectSwipe(m_PositionTrack);
						if (s != Swipe.None)
						{
							m_SwipeQueue.Add(s);
							// Tracking stops after the first swipe, so one drag yields one swipe
							// until the touch ends.
							m_Tracking = false;
						}
					}
				}
	
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
				{
					OnTouchEnded(t);

					if (m_Tracking)
					{
						// A touch that ended without crossing a threshold still queues
						// DetectSwipe's result, which may be None.
						m_SwipeQueue.Add(DetectSwipe(m_PositionTrack));
					}

					ResetTracking();
				}
			}
		}

		Swipe queuedSwipe = GetSwipeData();
		while (queuedSwipe != Swipe.None)
		{
			OnTouchSwipe(queuedSwipe);
			queuedSwipe = GetSwipeData();
		}
	}

	public bool HasDoubleTapped()
	{
		// Reading clears the flag, so each double tap is reported once.
		bool t = m_HasDoubleTapped;
		m_HasDoubleTapped = false;
		return t;
	}

	void ResetTracking()
	{
		m_Tracking = true;
		m_PositionTrack = new Vector2();
	}

	public int SwipeDataAvailable()
	{
		return m_SwipeQueue.Count;
	}

	public Swipe GetSwipeData()
	{
		if (m_SwipeQueue.Count > 0)
		{
			Swipe s = m_SwipeQueue[0];
			m_SwipeQueue.RemoveAt(0);
			return s;
		}
		return Swipe.None;
	}

	Swipe DetectSwipe(Vector2 swipePositionData)
	{
		Swipe swipe = Swipe.None;
		// Totals are cut to whole pixels; when x equals y the vertical branch is taken.
		int x = (int)Mathf.Abs(swipePositionData.x);
		int y = (int)Mathf.Abs(swipePositionData.y);

		if (x > y)
		{
			// Example with thresholds of 20: a total of (35, -10) has 35 > 10 and 35 > 20, so it
			// is Right. A total of (12, -8) is horizontal but falls short of 20, giving None.
			if (x > MinXSwipeDelta)
			{
				if (swipePositionData.x > 0.0f)
				{
					swipe = Swipe.Right;
				}
				else
				{
					swipe = Swipe.Left;
				}
			}
		}
		else
		{
			if (y > MinYSwipeDelta)
			{
				// Touch y grows upward on screen, so positive y is Up.
				if (swipePositionData.y > 0.0f)
				{
					swipe = Swipe.Up;
				}
				else
				{
					swipe = Swipe.Down;
				}
			}
		}

		return swipe;
	}
}
