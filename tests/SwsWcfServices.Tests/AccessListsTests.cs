using System;
using System.IO;
using SwsCommon;
using SwsCommon.Interfaces;
using SwsTests;
using Xunit;

namespace SwsWcfServices.Tests
{
    public class AccessListsTests
    {
        private readonly SwsDbLogsWrapper _logs = new SwsDbLogsWrapper();
        private readonly SwsDbAccessListsWrapper _lists;
        private readonly SwsAccessListsManager _manager;
        private readonly SwsFileHasherSHA256 _hasher = new SwsFileHasherSHA256();

        public AccessListsTests()
        {
            _lists = new SwsDbAccessListsWrapper(_logs);
            _manager = new SwsAccessListsManager(_lists, _hasher);
        }

        private static string Program(string content)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return path;
        }

        [SkippableFact]
        public void ProgramsAreListedCheckedAndDeleted()
        {
            TestDatabase.Create();
            var trusted = Program("trusted");
            var blocked = Program("blocked");
            var watched = Program("watched");
            var trustedHash = _hasher.CalculateHashForFile(trusted).HashValue;
            var blockedHash = _hasher.CalculateHashForFile(blocked).HashValue;
            var watchedHash = _hasher.CalculateHashForFile(watched).HashValue;

            _manager.AddProgramInWhiteAccessList(trusted, trustedHash, SwsSupportedHashTypes.SHA256);
            _manager.AddProgramInBlackAccessList(blocked, blockedHash, SwsSupportedHashTypes.SHA256, false);
            _manager.AddProgramInGrayAccessList(watched, watchedHash, SwsSupportedHashTypes.SHA256, 42);

            Assert.Equal(SwsAccessListTypes.White, _manager.CheckExistProgramInAccessList(trustedHash));
            Assert.Equal(SwsAccessListTypes.Black, _manager.CheckExistProgramInAccessList(blockedHash));
            Assert.Equal(SwsAccessListTypes.Gray, _manager.CheckExistProgramInAccessList(watchedHash));
            Assert.Equal(42u, _manager.GetRecordContainerIdFromGrayList(watchedHash));
            Assert.Equal(blocked, _lists.GetDbBlackListRecordsRange(out var blackCount)[0].ExecutablePath);
            Assert.Equal(1, blackCount);
            // Each addition to the white and black lists is logged.
            _logs.GetDbEventsRange(out var loggedCount, null);
            Assert.Equal(2, loggedCount);

            _manager.DeleteProgramFromAccessList(trustedHash, SwsAccessListTypes.White);
            Assert.Null(_manager.CheckExistProgramInAccessList(trustedHash));
            Assert.Empty(_lists.GetDbWhiteListRecordsRange(out _));
        }

        [SkippableFact]
        public void AProgramWhoseHashDoesNotMatchItsFileIsNotListed()
        {
            TestDatabase.Create();
            var path = Program("changed");
            var staleHash = _hasher.CalculateHashForFile(Program("original")).HashValue;

            Assert.ThrowsAny<Exception>(() => _manager.AddProgramInWhiteAccessList(path, staleHash, SwsSupportedHashTypes.SHA256));
            Assert.Null(_manager.CheckExistProgramInAccessList(staleHash));
        }

        [SkippableFact]
        public void BlockingAProgramTakesItOffTheWhiteList()
        {
            TestDatabase.Create();
            var path = Program("turned bad");
            var hash = _hasher.CalculateHashForFile(path).HashValue;

            _manager.AddProgramInWhiteAccessList(path, hash, SwsSupportedHashTypes.SHA256);
            _manager.AddProgramInBlackAccessList(path, hash, SwsSupportedHashTypes.SHA256, true);

            Assert.Equal(SwsAccessListTypes.Black, _manager.CheckExistProgramInAccessList(hash));
            Assert.Empty(_lists.GetDbWhiteListRecordsRange(out _));
        }
    }
}
