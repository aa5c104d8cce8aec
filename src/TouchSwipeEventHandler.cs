/// <summary>
/// Touch event parameters.
/// </summary>
public delegate void TouchSwipeEventHandler(object sender, InputManager.Swipe s);
