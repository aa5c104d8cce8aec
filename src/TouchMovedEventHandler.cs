/// <summary>
/// Touch event parameters.
/// </summary>
public delegate void TouchMovedEventHandler(object sender, UnityEngine.Touch t);
