namespace SwsRulesUI.ViewModels
{
    /// <summary>
    /// A rule whose actions can all be switched to virtualize (and back) at once.
    /// </summary>
    public interface IVirtualizeActionsVM
    {
        void VirtualizeActions();

        bool CanVirtualize { get; }
    }
}
