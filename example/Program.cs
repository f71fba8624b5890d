/*
 * Prints the paths and connection strings that Configuration resolves, then the MD5 digest of each
 * file argument, then stores a report built from the first two arguments in a local LiteDB file
 * and lists every stored report.
 */
namespace Example
{
    using System;
    using LiteDB;
    using Postgresql.FileBrowser;
    using SQLNotify.App.DB;

    /// <summary>
    /// Runs every job: usage Example NAME SQL [FILE...]
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            Configuration configuration = new Configuration();
            Console.WriteLine(configuration.ConnectionString);
            Console.WriteLine(configuration.CommonConnectionString);
            Console.WriteLine(configuration.DownloadedFileDir);

            // Arguments from index 2 on are file paths; indexes 0 and 1 are the report name and
            // SQL, so at least two arguments are needed.
            for (int i = 2; i < args.Length; i++)
                Console.WriteLine(FileExtension.MD5(args[i]) + "  " + args[i]);

            using (LiteDatabase db = new LiteDatabase("reports.db"))
            {
                ILiteCollection<Report> reports = db.GetCollection<Report>("reports");
                reports.Insert(new Report { Name = args[0], SQL = args[1] });
                foreach (Report report in reports.FindAll())
                    Console.WriteLine(report.Id + " " + report.Name + ": " + report.SQL);
            }
        }
    }
}
