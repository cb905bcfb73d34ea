/*
 * Identifies which section a menu item or tab page belongs to.
 */
namespace SwsModelsUI.Abstractions
{
    public enum SwsHeaderType
    {
        Sessions,
        Containers,
        Rules,
        Journals,
        AccessLists,
        Settings,
        About
    }
}
