using System;

/// <summary>
/// Serializable placeholder for a button control on a GUI screen.
/// </summary>
[Serializable]
public class GUIButtonControl
{
}
