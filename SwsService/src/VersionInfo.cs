/// <summary>
/// Текущая версия сборки
/// </summary>
internal class VersionInfo
{
    /// <summary>
    /// Must stay equal to AssemblyVersion and AssemblyFileVersion in AssemblyInfo.cs.
    /// </summary>
    public const string CurrentVersion = "8.8.0.0";
}
