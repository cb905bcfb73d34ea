using System.IO;
using Microsoft.Extensions.Logging.Abstractions;
using SandboxUI.ViewModels;
using SwsCommon;
using SwsTests;
using SwsWcfClients;
using SwsWcfClients.SwsAccessListsServiceReference;
using Xunit;

namespace SwsUI.Tests
{
    /// <summary>
    /// The access lists page on the running service. (Its add dialog is a WPF window.)
    /// </summary>
    [Collection("Service")]
    public class AccessListsPageTests
    {
        private static string Program(string content)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return path;
        }

        private static SwsHash HashOf(string path) => Mappers.ModelToWcfHashMapper.Map<SwsHash>(new SwsFileHasherSHA256().CalculateHashForFile(path));

        [SkippableFact]
        public void TheListsAreReadAndAProgramIsDeletedFromItsList()
        {
            TestDatabase.Create();
            ClientContracts.Find();
            var lists = new SwsWcfAccessListsClient();
            var trusted = Program("trusted");
            var untrusted = Program("untrusted");
            lists.AddProgramInWhiteList(new AddProgramInWhiteListRequest { ExecutablePath = trusted, ExecutableHash = HashOf(trusted) });
            lists.AddProgramInBlackList(new AddProgramInBlackListRequest { ExecutablePath = untrusted, ExecutableHash = HashOf(untrusted) });
            var notifier = new Notifier();
            var page = new SwsAccessListsViewModel(notifier, NullLogger.Instance, lists, new SwsFileHasherSHA256());

            page.DoAfterItemSelected();
            Assert.Equal(trusted, Assert.Single(page.TrustedPrograms).ExecutablePath);
            Assert.Equal(untrusted, Assert.Single(page.UntrustedPrograms).ExecutablePath);
            page.SelectedUntrustedProgram = page.UntrustedPrograms[0];
            page.DeleteUntrustedProgramCommand.Execute(null);

            Assert.Empty(page.UntrustedPrograms);
            Assert.Single(page.TrustedPrograms);
            Assert.Empty(lists.GetBlackListRecordsRange(new GetBlackListRecordsRangeRequest()).BlackListRecords);
            Assert.Empty(notifier.Shown);
        }
    }
}
