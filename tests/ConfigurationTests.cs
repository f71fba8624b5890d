/*
 * Checks how Configuration resolves its settings from ini files in the working directory. Each
 * test instance creates a unique temp folder and makes it the process's current directory. Dispose
 * restores the previous directory and deletes the folder, so the ini files one test writes are
 * gone before the next. WriteIni lays out the two-file setup Configuration reads: the main ini
 * points through valdaza_configure_path to a folder whose configure.ini holds the main connection.
 */
namespace Postgresql.FileBrowser.Tests
{
    using System;
    using System.IO;
    using Xunit;

    /// <summary>
    /// Configuration reads its ini from the working directory, so each test runs in a folder of its own
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// Set by the field initializer, which runs before the constructor changes directory, so
        /// Dispose can return there.
        /// </summary>
        readonly string _previous = Directory.GetCurrentDirectory();
        readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public ConfigurationTests()
        {
            Directory.CreateDirectory(_dir);
            Directory.SetCurrentDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previous);
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The storage text is appended under [storage]. The default main value is expected to
        /// become server db1, port 5432 and database valdaza_o_xyz.
        /// </summary>
        static void WriteIni(string storage, string main = "pg#db1:5432:xyz")
        {
            Directory.CreateDirectory("other");
            File.WriteAllText("other/configure.ini", "[connections]\nmain = " + main + "\n");
            File.WriteAllText("Postgresql.FileBrowser.ini", "[connection]\nvaldaza_configure_path = other\n[storage]\n" + storage);
        }

        [Theory]
        [InlineData("remove_files_start_seasion = true\n", false)]
        [InlineData("remove_files_start_seasion = false\n", true)]
        [InlineData("", true)]
        public void StartRemovesDownloadedFilesOnlyWhenSetToTrue(string remove, bool kept)
        {
            WriteIni("downloaded_files_dir = files\n" + remove);
            Directory.CreateDirectory("files");
            File.WriteAllText("files/a.txt", "a");

            new Configuration();

            Assert.Equal(kept, File.Exists("files/a.txt"));
            Assert.Equal(kept, Directory.Exists("files"));
        }

        [Fact]
        public void ConnectionStringsComeFromConfigureIni()
        {
            WriteIni("");
            Configuration configuration = new Configuration();

            Assert.Equal("Server=db1;Port=5432;User id=varicouser;Password=<password>;Database=valdaza_o_xyz", configuration.ConnectionString);
            Assert.Equal("valdaza_o_xyz", configuration.DatabaseName);
            Assert.Equal("valdaza_o__", configuration.CommonDatabaseName);
            Assert.Equal("Server=db1;Port=5432;User id=varicouser;Password=<password>;Database=valdaza_o__", configuration.CommonConnectionString);
        }

        [Fact]
        public void DownloadedFileDirIsCreatedAndDefaultsToTmp()
        {
            WriteIni("downloaded_files_dir = files\n");
            Assert.Equal(Path.Combine(_dir, "files"), new Configuration().DownloadedFileDir);
            Assert.True(Directory.Exists("files"));

            WriteIni("");
            Assert.Equal(Path.Combine(_dir, "tmp"), new Configuration().DownloadedFileDir);
            Assert.True(Directory.Exists("tmp"));
        }

        [Fact]
        public void MissingIniThrows()
        {
            Exception e = Assert.Throws<Exception>(() => new Configuration());
            Assert.Equal("Brak pliku konfiguracyjnego (Postgresql.FileBrowser.ini)", e.Message);
        }

        [Fact]
        public void MainWithoutHostPortSuffixThrows()
        {
            // With only two colon-separated parts in main, building the connection string throws
            // IndexOutOfRangeException.
            WriteIni("", "pg#db1:5432");
            Assert.Throws<IndexOutOfRangeException>(() => new Configuration().ConnectionString);
        }
    }
}
