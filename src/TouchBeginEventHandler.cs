/// <summary>
/// Touch event parameters.
/// </summary>
public delegate void TouchBeginEventHandler(object sender, UnityEngine.Touch t);
