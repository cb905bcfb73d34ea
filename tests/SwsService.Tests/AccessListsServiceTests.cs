using System.IO;
using System.Linq;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class AccessListsServiceTests
    {
        private ISwsAccessListsService Lists => ServiceFixture.Client<ISwsAccessListsService>();
        private readonly SwsFileHasherSHA256 _hasher = new SwsFileHasherSHA256();

        private (string Path, SwsHash Hash) Program(string content)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return (path, _hasher.CalculateHashForFile(path));
        }

        private SwsAccessListTypes? ListOf(SwsHash hash) =>
            Lists.CheckExistenceOfProgramInList(new CheckExistenceOfProgramInListRequest { ExecutableHash = hash }).SwsAccessListType;

        [SkippableFact]
        public void ProgramsAreListedCheckedReadAndDeleted()
        {
            TestDatabase.Create();
            var trusted = Program("trusted");
            var alsoTrusted = Program("also trusted");
            var blocked = Program("blocked");
            var watched = Program("watched");

            Lists.AddProgramInWhiteList(new AddProgramInWhiteListRequest { ExecutablePath = trusted.Path, ExecutableHash = trusted.Hash });
            Lists.AddProgramInWhiteList(new AddProgramInWhiteListRequest { ExecutablePath = alsoTrusted.Path, ExecutableHash = alsoTrusted.Hash });
            Lists.AddProgramInBlackList(new AddProgramInBlackListRequest { ExecutablePath = blocked.Path, ExecutableHash = blocked.Hash });
            Assert.Equal(0, Lists.AddProgramInGrayList(new AddProgramInGrayListRequest { ExecutablePath = watched.Path, ExecutableHash = watched.Hash, ContainerId = 3 }).ErrorCode);

            Assert.Equal(SwsAccessListTypes.White, ListOf(trusted.Hash));
            Assert.Equal(SwsAccessListTypes.Black, ListOf(blocked.Hash));
            Assert.Equal(SwsAccessListTypes.Gray, ListOf(watched.Hash));
            Assert.Equal(new[] { trusted.Path, alsoTrusted.Path }.OrderBy(p => p),
                Lists.GetWhiteListRecordsRange(new GetWhiteListRecordsRangeRequest()).WhiteListRecords.Select(r => r.ExecutablePath).OrderBy(p => p));
            Assert.Equal(blocked.Hash.HashValue, Lists.GetBlackListRecordsRange(new GetBlackListRecordsRangeRequest()).BlackListRecords.Single().ExecutableHashValue);

            Lists.DeleteProgramFromList(new DeleteProgramFromListRequest { ExecutableHash = trusted.Hash, SwsAccessListType = SwsAccessListTypes.White });
            Assert.Null(ListOf(trusted.Hash));
        }

        [Fact]
        public void AProgramWithoutItsHashIsRefused()
        {
            Assert.Equal(-400, Lists.AddProgramInWhiteList(new AddProgramInWhiteListRequest { ExecutablePath = "tool.exe" }).ErrorCode);
        }
    }
}
