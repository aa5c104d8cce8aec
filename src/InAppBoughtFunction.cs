using System;

/// <summary>
/// Delegate for the on In app bought callbacks.
/// </summary>
public delegate void InAppBoughtFunction();
