/*
 * Loads settings from an INI file in the working directory and, if the settings say so, wipes the
 * download directory at construction. The connection properties read a second configure.ini each
 * time they are accessed, found through the connection section. DatabaseName, CommonDatabaseName
 * and CommonConnectionString are all built from that string, so every read parses the file again.
 */
namespace Postgresql.FileBrowser
{
    using IniParser;
    using IniParser.Model;
    using System;
    using System.IO;

    class Configuration : FileIniDataParser
    {
        readonly IniData _data;
        const string configurePath = @"Postgresql.FileBrowser.ini";
        const string DownloadedFileDirDefault = @"tmp";
        public Configuration()
        {
            if (File.Exists(configurePath) == false)
                throw new Exception("Brak pliku konfiguracyjnego (Postgresql.FileBrowser.ini)");

            _data = this.ReadFile(configurePath);

            // Only a value that parses as true deletes the directory, recursively. A missing or
            // unparsable setting leaves it untouched.
            bool del;
            if (bool.TryParse(RemoveDirBeforeSeasion, out del))
            {
                if (del)
                     Directory.Delete(GetDownloadedFileDir(),true);
            }
        }

        string GetConnectionString()                        // obtaining normal connectionString from Valdaza configure.ini 
        {
            string cPath = _data["connection"]["valdaza_configure_path"];
            cPath = Path.Combine(cPath, "configure.ini");
            FileIniDataParser parser = new FileIniDataParser();
            IniData d = parser.ReadFile(cPath);
            // Only the text after the first '#' is used, split into host, port and database
            // suffix. For example, "x#host:5432:abc" gives ["host","5432","abc"]. A missing '#' or
            // fewer than three parts throws IndexOutOfRangeException.
            string[] sa = d["connections"]["main"].Split('#')[1].Split(':');

            return "Server=" + sa[0] + ";Port=" + sa[1] + ";User id=varicouser;Password=<password>;Database=valdaza_o_" + sa[2];
        }
        string GetDownloadedFileDir()
        {
            string folderName = _data["storage"]["downloaded_files_dir"];
            if (folderName == null)
                folderName = DownloadedFileDirDefault;

            // A relative name resolves against the current directory.
            Directory.CreateDirectory(folderName);
            return Path.GetFullPath(folderName);
        }

        public string ConnectionString { get { return GetConnectionString(); } }            // normal connection string 
        public string CommonConnectionString                                                // common connection string (database name replaced)
        {
            get
            {
                string cs = "";
                // Every segment gets a leading ';' and only the Database segment is swapped. The
                // extra ';' at the start is stripped below.
                foreach (string s in ConnectionString.Split(';'))
                {
                    if (s.Split('=')[0].Trim() == "Database")
                        cs += ";Database=" + CommonDatabaseName;
                    else
                        cs += ";" + s;

                }
                if (cs[0] == ';')
                    cs = cs.Remove(0, 1);
                return cs;
            }
        }

        /// <summary>
        /// Relies on Database being the last segment, as GetConnectionString builds it.
        /// </summary>
        public string DatabaseName { get { string[] s = GetConnectionString().Trim().Split(';'); return s[s.Length - 1].Split('=')[1]; } }
        /// <summary>
        /// Takes the second '_' segment, so "valdaza_o_abc" yields "valdaza_o__".
        /// </summary>
        public string CommonDatabaseName { get { string dbn = DatabaseName.Split('_')[1]; return @"valdaza_" + dbn + "__"; } }
        public string DownloadedFileDir { get { return GetDownloadedFileDir(); } }
        public string RemoveDirBeforeSeasion { get { return _data["storage"]["remove_files_start_seasion"]; } }

    }
}
