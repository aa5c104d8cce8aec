using System;

/// <summary>
/// Serializable placeholder for a label control on a GUI screen.
/// </summary>
[Serializable]
public class GUILabelControl
{
}
