/*
 * Declares the service's exception types; the license one carries a message supplied by the
 * caller.
 */
using System;

namespace SwsWcfServices
{
    public class SwsInvalidSnsConfiguration : Exception { }
    public class SwsLicenseNotFoundException : Exception
    {
        public SwsLicenseNotFoundException(string message) : base(message)
        {
        }
    }
}
