/*
 * Internal contract that returns a CallbackCulture value for a given logon id.
 */
using SwsWcfServices.Models;

namespace SwsWcfServices.InternalInterfaces
{
    public interface ILogonCallback
    {
        CallbackCulture GetCallbackFromLogon(uint logonId);
    }
}
