/*
 * Carries the name of a rejected parameter, which WcfExceptionsHandler puts into its -400 error
 * description.
 */
using System;
namespace SwsWcfServices
{
    public class SwsInvalidArgumentException : Exception
    {
        public string ParamName { get; }

        public SwsInvalidArgumentException(string paramName)
        {
            ParamName = paramName;
        }
    }
}
