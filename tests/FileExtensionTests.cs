/*
 * Writes a known text to a temp file and checks that FileExtension.MD5 returns its digest as
 * lowercase hex.
 */
namespace Postgresql.FileBrowser.Tests
{
    using System.IO;
    using Xunit;

    public class FileExtensionTests
    {
        [Fact]
        public void MD5GivesLowercaseHexDigest()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "abc");

            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", FileExtension.MD5(path));
            File.Delete(path);
        }
    }
}
