/// <summary>
/// Types of scaling
/// </summary>
public enum AVScaleType
{
	/// <summary>
	/// Width is 0 and each following member is one higher.
	/// </summary>
	Width,
	Height,
	Both,
	NoScale
}
