using System;
using System.IO;
using System.Linq;
using ElreRex;
using Microsoft.Extensions.Logging.Abstractions;
using SwsConstantsCLI;
using SwsTests;
using Xunit;

namespace Libraries.Tests
{
    /// <summary>
    /// The cache folder is a temporary one. Mono has no drive letters, so the manager's "C:" + cache
    /// path is a relative folder named "C:cache" under the current directory; registry caches live
    /// in Mono's emulated HKLM.
    /// </summary>
    public class ContainerManagerTests : IDisposable
    {
        private readonly string _previousDirectory = Environment.CurrentDirectory;
        private readonly string _metadataFolder;
        private readonly SwsContainerManager _containerManager = new SwsContainerManager();

        public ContainerManagerTests()
        {
            TestRegistry.Reset();
            using (var key = TestRegistry.Create(SwsStrings.FileMonitorParamsSubkey.TrimStart('\\')))
            {
                key.SetValue(SwsStrings.CachePathParam, "cache");
            }
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sws-cache-" + Guid.NewGuid().ToString("N"))).FullName;
            _metadataFolder = Directory.CreateDirectory("C:cache").FullName;
        }

        public void Dispose() => Environment.CurrentDirectory = _previousDirectory;

        private void Touch(string name) => File.WriteAllText(Path.Combine(_metadataFolder, name), "{}");

        [Fact]
        public void ContainersAreListedFromTheFileAndRegistryCaches()
        {
            Touch("FileCachedMetaData.7");
            Touch("FileDeletedMetaData.7");
            Touch("RegCachedMetaData.9");
            TestRegistry.Create(SwsStrings.DefaultRegistryCacheKey + "3").Close();

            Assert.Equal(new uint[] { 3, 7, 9 }, _containerManager.GetAllContainers(NullLogger.Instance).Item1);
        }

        [Fact]
        public void DeletingAllContainersSparesTheLockedOnes()
        {
            Touch("FileCachedMetaData.5");
            Touch("ContainerSavedMetaData.4");
            TestRegistry.Create(SwsStrings.DefaultRegistryCacheKey + "3").Close();

            _containerManager.DeleteAllContainers(NullLogger.Instance, new uint[] { 3, 4, 8 }, out var notDeleted);

            Assert.Equal(new uint[] { 3, 4 }, notDeleted.OrderBy(id => id));
        }
    }
}
