using System;
using System.IO;
using SwsCommon.DataContracts;
using SwsConstantsCLI;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class ContainerManagementServiceTests
    {
        private ISwsContainerManagementService Containers => ServiceFixture.Client<ISwsContainerManagementService>();

        public ContainerManagementServiceTests()
        {
            // An empty cache folder; the containers below are registry caches.
            TestRegistry.Reset();
            using (var key = TestRegistry.Create(SwsStrings.FileMonitorParamsSubkey.TrimStart('\\')))
            {
                key.SetValue(SwsStrings.CachePathParam, Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName);
            }
        }

        [Fact]
        public void ContainersAreListedFromTheCaches()
        {
            TestRegistry.Create(SwsStrings.DefaultRegistryCacheKey + "4").Close();
            TestRegistry.Create(SwsStrings.DefaultRegistryCacheKey + "5").Close();

            Assert.Equal(new uint[] { 4, 5 }, Containers.GetAllContainers(new GetAllContainersRequest()).ContainerIds);
        }

        [SkippableFact]
        public void AContainerThatASessionRunsInIsNotDeleted()
        {
            TestDatabase.Create();
            var session = ServiceFixture.Client<ISwsSessionsService>().RunExecutableInNewSession(
                new RunExecutableInNewSessionRequest { ExecutablePath = Path.GetTempFileName() });
            // A session without a container of its own runs in the container named by its id.
            TestRegistry.Create(SwsStrings.DefaultRegistryCacheKey + session.SessionId).Close();

            Assert.True(Containers.DeleteContainer(new DeleteContainerRequest { ContainerId = session.SessionId }).IsBusyAndNotDeleted);
            Assert.False(Containers.DeleteContainer(new DeleteContainerRequest { ContainerId = session.SessionId + 1 }).IsBusyAndNotDeleted);
            Assert.Equal(new[] { session.SessionId }, Containers.DeleteAllContainers(new DeleteAllContainersRequest()).BusyAndNotDeletedContainerIds);
        }
    }
}
