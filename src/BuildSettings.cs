/// <summary>
/// Settings fixed at build time.
/// </summary>
public class BuildSettings
{
	/// <summary>
	/// Name of the main font under Resources/Fonts.
	/// </summary>
	public const string MAIN_FONT_NAME = "MainFont";
}
