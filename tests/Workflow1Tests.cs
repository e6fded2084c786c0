/*
 * Runs Workflow1 against a SQLite file built in a fresh temporary folder and checks the console
 * text it prints. The constructor makes that folder the working directory and captures
 * Console.Out, so the relative Tracks.sqlite path and the printed output belong to one test only.
 * Dispose restores the console and the old working directory before deleting the folder, so the
 * folder is no longer current when it goes.
 */
using System;
using System.Activities;
using System.Data.Common;
using System.IO;
using Xunit;

namespace HelloAdoNetActivityPack
{
    public class Workflow1Tests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string startFolder = Environment.CurrentDirectory;
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter output = new StringWriter();

        public Workflow1Tests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            Console.SetOut(output);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Environment.CurrentDirectory = startFolder;
            Directory.Delete(folder, true);
        }

        private static void MakeDatabase(string sql)
        {
            using (DbConnection connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection())
            {
                // The relative path resolves against the temporary working directory set in the
                // constructor.
                connection.ConnectionString = "Data Source=Tracks.sqlite";
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void PrintsEveryTrack()
        {
            // The script comes from the test binaries' folder, because the working directory now
            // points at the temporary folder.
            MakeDatabase(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tracks.sql")));

            WorkflowInvoker.Invoke(new Workflow1());

            // Line endings are turned into "\n" so the check holds on any platform. The second
            // track's composer prints as empty.
            Assert.Equal(
                "1  Şarkı : Ay Işığı Besteci : Deniz Yılmaz Süre : 215300 \n" +
                "2  Şarkı : Eski Plak Besteci :  Süre : 187040 \n" +
                "3  Şarkı : Çay Bahçesi Besteci : Ömer Kaya Süre : 243512 \n",
                output.ToString().Replace(Environment.NewLine, "\n"));
        }

        [Fact]
        public void FailsWithoutTrackTable()
        {
            MakeDatabase("CREATE TABLE Other (Id INTEGER)");

            // ThrowsAny accepts any DbException subtype, such as the SQLite provider's own
            // exception class.
            Exception error = Assert.ThrowsAny<DbException>(() => WorkflowInvoker.Invoke(new Workflow1()));

            Assert.Contains("no such table: Track", error.Message);
            // Empty output means no track line was printed before the query failed.
            Assert.Equal("", output.ToString());
        }
    }
}
