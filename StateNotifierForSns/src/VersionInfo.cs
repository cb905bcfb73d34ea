/// <summary>
/// This is the fixed agent version string.
/// </summary>
class VersionInfo
{
	public const string CurrentVersion = "8.8.0.0";
}
