/*
 * Internal contract that takes a new array of rules and returns an int result.
 */
using SwsCommon.DataContracts;

namespace SwsWcfServices.InternalInterfaces
{
    public interface IDriverRulesManager
    {
        int UpdateRules(SwsRule[] swsNewRules);
    }
}
