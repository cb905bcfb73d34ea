using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace SwsCommon.Extensions
{
    /// <summary>
    /// Extension for the logger
    /// </summary>
    public static class LoggerExtension
    {
        /// <summary>
        /// One stored error per class name, shared by all loggers and their threads.
        /// </summary>
        private static ConcurrentDictionary<string, Exception> exceptionsDictionary = new ConcurrentDictionary<string, Exception>();

        /// <summary>
        /// Log single error
        /// </summary>
        /// <param name="logger">Logger</param>
        /// <param name="exception">Exception</param>
        /// <param name="logMessage">Log message</param>
        public static void WriteOnlyOneError(this ILogger logger, Exception exception, string logMessage = null)
        {
            // Also suppressed when any stored exception came from the same throwing method,
            // whatever its key.
            if (exceptionsDictionary.Values.Any(e => e?.TargetSite == exception.TargetSite))
            {
                return;
            }

            // The last frame is where unwinding stopped, so errors are grouped by that method's
            // class.
            string key = GetClassName(exception);

            // No frames gives no key, and the error is never logged.
            if (!string.IsNullOrEmpty(key) && exceptionsDictionary.TryAdd(key, exception))
            {
                logMessage = logMessage ?? exception?.Message;
                logger.LogError(exception, logMessage);
            }
        }

        /// <summary>
        /// Successfully the result of the operation
        /// </summary>
        /// <param name="logger">Logger</param>
        /// <param name="methodName">Method name</param>
        /// <param name="logMessage">Log message</param>
        public static void SuccessOperation(this ILogger logger, string methodName, string logMessage = null)
        {
            if (exceptionsDictionary.Any())
            {
                var methodNameCall = exceptionsDictionary
                    .Keys?
                    .FirstOrDefault(k => !string.IsNullOrEmpty(k) && k.Contains(methodName));

                // This is a substring test on class names, so methodName must occur in the class
                // name; removal lets that class log again.
                if (methodNameCall != null)
                {
                    var isRemove = exceptionsDictionary.TryRemove(methodNameCall, out _);

                    if (logMessage != null && isRemove)
                    {
                        logger.LogInformation(logMessage);    
                    }
                }
            }
        }
        
        /// <summary>
        /// Метод получения имени метода, оттолкновщись от которого получим имя класса 
        /// </summary>
        /// <param name="exception">Исключение.</param>
        /// <returns></returns>
        private static string GetClassName(Exception exception)
        {
            var stackTrace = new System.Diagnostics.StackTrace(exception).GetFrames();
            var stackFrame = stackTrace?.LastOrDefault();

            return stackFrame?.GetMethod()?.DeclaringType?.Name;
        }
    }
}
