using System;
using System.Configuration;
using System.Data.Entity.Core.EntityClient;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests.Data
{
    /// <summary>
    /// 测试数据库: makes the SQLite file that the "ZCEntities" connection string (App.config) names
    /// afresh from db/schema.sql. Every test that reads or writes it joins the collection
    /// <see cref="Collection"/>, which runs alone, and calls <see cref="CreateFresh"/> first
    /// (usually in the test class's constructor).
    /// </summary>
    public static class TestDatabase
    {
        public const string Collection = "ZCEntities database";

        /// <summary>
        /// Read once: code that starts System.Web in this test domain can put the web configuration
        /// in place of the test configuration for later readers (Entity Framework too keeps what it
        /// read first).
        /// </summary>
        private static readonly Lazy<string> ConnectionString = new Lazy<string>(() => ConfigurationManager.ConnectionStrings["ZCEntities"].ConnectionString);

        /// <summary>
        /// Full path of the database file: Data Source of the connection string, with
        /// |DataDirectory| as Mono.Data.Sqlite expands it (the test output folder unless set).
        /// </summary>
        public static string FilePath
        {
            get
            {
                var entity = new EntityConnectionStringBuilder(ConnectionString.Value);
                var source = new SqliteConnectionStringBuilder(entity.ProviderConnectionString).DataSource;
                const string dataDirectory = "|DataDirectory|";
                if (source.StartsWith(dataDirectory, StringComparison.OrdinalIgnoreCase))
                {
                    var folder = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
                    source = Path.Combine(folder, source.Substring(dataDirectory.Length).TrimStart('/', '\\'));
                }
                return Path.GetFullPath(source);
            }
        }

        /// <summary>
        /// Deletes the database file (and a journal a broken-off transaction may have left, which
        /// SQLite would otherwise play back into the new file) and makes it again, empty, from
        /// db/schema.sql.
        /// </summary>
        public static void CreateFresh()
        {
            var file = FilePath;
            foreach (var suffix in new[] { "", "-journal", "-wal", "-shm" })
            {
                File.Delete(file + suffix);
            }
            var schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "schema.sql"));
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "BEGIN;\n" + schema + "\nCOMMIT;";
                    command.ExecuteNonQuery();
                }
            }
        }
    }

    /// <summary>
    /// Tests on the one database file run one after another, never beside other tests.
    /// </summary>
    [CollectionDefinition(TestDatabase.Collection, DisableParallelization = true)]
    public class TestDatabaseCollection
    {
    }
}
