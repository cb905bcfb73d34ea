using System.IO;
using SwsCommon;
using SwsCommon.Extensions;
using Xunit;

namespace Libraries.Tests
{
    public class SwsFileHasherTests
    {
        [Fact]
        public void FileHashIsTheSha256OfItsContents()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "abc");
            var hasher = new SwsFileHasherSHA256();

            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", hasher.GetStringHash(path));
            var hash = hasher.CalculateHashForFile(path);
            Assert.True(hasher.CheckHashForFile(hash, path));

            File.WriteAllText(path, "abd");
            Assert.False(hasher.CheckHashForFile(hash, path));
        }
    }
}
