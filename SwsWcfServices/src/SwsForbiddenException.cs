/*
 * Signals a refused request; WcfExceptionsHandler maps it to error code -403.
 */
using System;
namespace SwsWcfServices
{
    public class SwsForbiddenException : Exception
    {
        public SwsForbiddenException() { }
    }
}
