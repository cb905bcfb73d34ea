namespace SwsModelsUI.Abstractions
{
    /// <summary>
    /// A menu row or tab page; HeaderType tells which app section it belongs to.
    /// </summary>
    public interface IMenuItemOrTabPageVM
    {
        string Title { get; }
        SwsHeaderType HeaderType { get; }
    }

    /// <summary>
    /// Sections that must reload their data each time the user selects their menu row.
    /// </summary>
    public interface IRefreshableBySelectionMenuItemOrTabPageVM : IMenuItemOrTabPageVM
    {
        /// <summary>
        /// Метод обновления при выборе строки меню
        /// </summary>
        void DoAfterItemSelected();
    }
}
