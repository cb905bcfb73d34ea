namespace SwsCommon.Interfaces
{
    /// <summary>
    /// Licence state of the sandbox, as the service's licence managers keep it.
    /// </summary>
    public interface ILicenseManager
    {
        /// <summary>
        /// True while the state counts as a valid licence.
        /// </summary>
        bool IsActivated();

        void SetState(LicenseState state);

        LicenseState GetState();
    }
}
