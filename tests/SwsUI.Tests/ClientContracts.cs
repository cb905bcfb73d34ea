using System.Reflection;
using SwsWcfClients.SwsAnalyzeServiceReference;

namespace SwsUI.Tests
{
    internal static class ClientContracts
    {
        /// <summary>
        /// Mono's WCF looks for the contract that a client's configuration names through the types
        /// of each loaded assembly in turn, fails at an assembly whose types need WPF (which Mono
        /// lacks) and passes over that assembly the next time. Once found, the clients' contracts
        /// are kept, and the code under test finds them.
        /// </summary>
        public static void Find()
        {
            for (var tries = 0; ; tries++)
            {
                try
                {
                    new SwsAnalyzeServiceClient().Abort();
                    return;
                }
                catch (ReflectionTypeLoadException) when (tries < 10)
                {
                }
            }
        }
    }
}
