using Microsoft.Extensions.Logging;

namespace SwsLoggerFactory
{
    /// <summary>
    /// The logger factory of the programs: messages are written to the console (standard output).
    /// </summary>
    public static class SwsLoggerFactory
    {
        private static readonly ILoggerFactory loggerFactory = Microsoft.Extensions.Logging.LoggerFactory.Create(builder => builder.AddConsole());

        public static ILoggerFactory LoggerFactory => loggerFactory;
    }
}
