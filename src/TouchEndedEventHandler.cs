/// <summary>
/// Touch event parameters.
/// </summary>
public delegate void TouchEndedEventHandler(object sender, UnityEngine.Touch t);
