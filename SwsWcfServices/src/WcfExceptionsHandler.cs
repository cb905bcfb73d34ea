/*
 * Runs a service operation and turns any exception it throws into an error response instead of
 * letting it escape. On success the function's own response is returned untouched. On failure the
 * exception is logged with the caller's member name, which CallerMemberName fills in. A fresh
 * response of the same type then carries only the error code and description.
 */
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using System;
using System.Runtime.CompilerServices;
namespace SwsWcfServices
{
    public static class WcfExceptionsHandler
    {
        public static TWcfResponse WcfHandleExceptionsAndLogError<TWcfResponse>(
            Func<TWcfResponse> func,
            ILogger logger,
            [CallerMemberName] string callingMethod = "") where TWcfResponse : WcfCommonResponse, new()
        {
            int code = 0;
            string description = null;
            Exception exception;
            try
            {
                return func.Invoke();
            }
            catch (SwsInvalidArgumentException invalidArgumentException)
            {
                code = -400;
                description = $"Invalid value of input parameter '{invalidArgumentException.ParamName}'";
                exception = invalidArgumentException;
            }
            catch (SwsDbRulesException rulesException)
            {
                code = -400;
                description = rulesException.Message;
                exception = rulesException;
            }
            catch (SwsLicenseNotFoundException licenseNotFoundException)
            {
                code = -403;
                description = licenseNotFoundException.Message;
                exception = licenseNotFoundException;
            }
            catch (SwsForbiddenException forbiddenException)
            {
                code = -403;
                description = $"Forbidden. Too frequent request";
                exception = forbiddenException;
            }
            catch (SwsInvalidSnsConfiguration invalidSnsConfigurationException)
            {
                code = -500;
                description = "Internal service error";
                exception = invalidSnsConfigurationException;
            }
            catch (Exception e)
            {
                code = -500;
                description = "Internal service error";
                exception = e;
            }

            logger.LogError(exception, $"Calling end of function '{callingMethod}' with exception");
            var result = new TWcfResponse
            {
                ErrorCode = code,
                ErrorDescription = description
            };
            return result;
        }
    }
}
