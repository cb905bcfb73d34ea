/*
 * Keeps a license state in memory that starts as Active. IsActivated is true only while that state
 * is Active, and SetState replaces it.
 */
using SwsCommon.Interfaces;
namespace SwsWcfServices.Tools
{
    public class SimpleLicenseManager : ILicenseManager
    {
        private LicenseState _licenseState;

        public SimpleLicenseManager()
        {
            _licenseState = LicenseState.Active;
        }

        public bool IsActivated()
        {
            return _licenseState == LicenseState.Active;
        }

        public void SetState(LicenseState state) 
        {
            _licenseState = state;
        }

        public LicenseState GetState() 
        {
            return _licenseState;
        }
    }
}
