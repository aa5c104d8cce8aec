/// <summary>
/// A delegate for the GUIButton event
/// </summary>
public delegate void GUIButtonFunction();
