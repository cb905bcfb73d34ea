/*
 * Reports whether the product is licensed by asking a native library for its license state and
 * mapping the answer to Confirmed or Rejected. The constructor queries once. If that answer is
 * unknown, it starts a background task that re-queries every five seconds until a definite answer
 * arrives, then stores the mapped state under a lock. SetState cancels that polling and overrides
 * the stored state, while IsActivated and GetState read it under the same lock.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using SwsCommon.Interfaces;

class VersionInfo
{
    public const string CurrentVersion = "8.8.0.0";
}

namespace SnsLicenseManager
{
    // ReSharper disable once InconsistentNaming
    public class SnsLicenseManager : ILicenseManager
    {
        [SuppressMessage("ReSharper", "IdentifierTypo")]
        private enum SnsLicenseStates : uint
        {
            /// <summary>
            /// Only this value starts the background polling; every other value except VALID maps
            /// to Rejected.
            /// </summary>
            SN_LICENSE_STATE_UNKNOWN    = 0xFFFFFFFF,
            SN_LICENSE_STATE_VALID      = 0x00,
            SN_LICENSE_STATE_EXPIRED    = 0x01,
            SN_LICENSE_STATE_INVALID    = 0x02,
            SN_LICENSE_STATE_UNACTIVATED= 0x04,
            SN_LICENSE_STATE_CONFLICT   = 0x08,
            SN_LICENSE_STATE_RELEASED_AGENT = 0x10
        }

        [DllImport(DllName, EntryPoint = "SnQueryLicenseState", SetLastError = true,
            CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern SnsLicenseStates SnQueryLicenseState();

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        private const string DllName = "SnEvtApi.dll";

        private readonly object _licenseStateLocker = new object();
        private LicenseState _licenseState;

        private Task<SnsLicenseStates> _initialInitialization = null;
        private CancellationTokenSource _tokenSource = null;
        private CancellationToken _token;

        public SnsLicenseManager()
        {
            var fastSnsState = SnQueryLicenseState();
            // Until polling resolves an unknown answer, the state stays Rejected, so IsActivated
            // returns false in the meantime.
            _licenseState = fastSnsState == SnsLicenseStates.SN_LICENSE_STATE_VALID ? LicenseState.Confirmed : LicenseState.Rejected;
            if(fastSnsState != SnsLicenseStates.SN_LICENSE_STATE_UNKNOWN)
                return;
            
            _tokenSource = new CancellationTokenSource();
            _token = _tokenSource.Token;

            _initialInitialization = Task.Run(() =>
            {
                var latestState = SnsLicenseStates.SN_LICENSE_STATE_UNKNOWN;
                while(latestState == SnsLicenseStates.SN_LICENSE_STATE_UNKNOWN)
                {
                    // The sleep comes before the cancellation check, so the first re-query runs at
                    // least five seconds after construction and a cancellation can take up to five
                    // seconds to be noticed.
                    System.Threading.Thread.Sleep(5000);
                    _token.ThrowIfCancellationRequested();
                    latestState = SnQueryLicenseState();
                }
                lock (_licenseStateLocker)
                {
                    _licenseState = latestState == SnsLicenseStates.SN_LICENSE_STATE_VALID ? LicenseState.Confirmed : LicenseState.Rejected;
                }
                return latestState;
            }, _token);
        }

        public bool IsActivated()
        {
            lock (_licenseStateLocker)
            {
                return (_licenseState == LicenseState.Confirmed);
            }
        }

        public void SetState(LicenseState state)
        {
            // Cancelling keeps a later poll result from overwriting the state set here, and
            // clearing the field makes later calls skip this block.
            if (_tokenSource != null) {
                _tokenSource.Cancel();
                _tokenSource.Dispose();
                _tokenSource = null;
            }
            lock (_licenseStateLocker) {
                _licenseState = state;
            }
        }

        public LicenseState GetState()
        {
            lock (_licenseStateLocker)
            {
                return _licenseState;
            }
        }
    }
}
