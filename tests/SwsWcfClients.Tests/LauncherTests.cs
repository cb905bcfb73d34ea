using System.Diagnostics;
using System.IO;
using System.Linq;
using SwsCommon;
using SwsTests;
using SwsWcfClients;
using SwsWcfClients.SwsSessionsServiceReference;
using Xunit;

namespace SwsWcfClients.Tests
{
    [Collection("Service")]
    public class LauncherTests
    {
        private static string Executable(string name)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + name);
            File.WriteAllText(path, name);
            return path;
        }

        [SkippableFact]
        public void TheLauncherStartsASandboxSessionForEachExecutable()
        {
            TestDatabase.Create();
            var programs = new[] { Executable("first.exe"), Executable("second.EXE") };

            using (var launcher = Process.Start(new ProcessStartInfo("mono", $"AppContextLauncher.exe \"{programs[0]}\" \"{programs[1]}\" \"{Executable("notes.txt")}\"")
                   {
                       UseShellExecute = false
                   }))
            {
                launcher.WaitForExit();
                Assert.Equal(0, launcher.ExitCode);
            }

            var sessions = new SwsWcfSessionsClient().GetActiveSessionsList(new GetActiveSessionsListRequest { LogonId = (uint)UserSessionManagement.LogonSessionId }).Sessions
                .Select(session => Mappers.WcfToModelMapper.Map<SwsCommon.DataContracts.SwsSession>(session));
            Assert.Equal(programs, sessions.Select(session => session.ExecutablePath).OrderBy(path => path == programs[1]));
        }
    }
}
