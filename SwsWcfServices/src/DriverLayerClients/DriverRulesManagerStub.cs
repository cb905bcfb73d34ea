/*
 * Rules manager variant that accepts any rule array, including null, and returns 0 without opening
 * any driver device.
 */
using SwsCommon;
using SwsCommon.DataContracts;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.DriverLayerClients
{
    public class DriverRulesManagerStub : DriverRulesManagerBase
    {
        protected override int UpdateRulesDriverLayer(SwsRule[] swsNewRules)
        {
            return 0;
        }
    }
}
