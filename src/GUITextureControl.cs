using System;

/// <summary>
/// Serializable placeholder for a texture control on a GUI screen.
/// </summary>
[Serializable]
public class GUITextureControl
{
}
