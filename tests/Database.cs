using System.Data.Common;

namespace Tests
{
    /// <summary>
    /// Creates a fresh database pms_test from Schema.sql on the server of PMS_CONNECTION (default:
    /// the local one) and points PMS_CONNECTION at it for the run.
    /// </summary>
    public class Database
    {
        public Database()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = Environment.GetEnvironmentVariable("PMS_CONNECTION") ?? DbHelper.DefaultConnection };
            builder["Database"] = "postgres";
            Environment.SetEnvironmentVariable("PMS_CONNECTION", builder.ConnectionString);
            DbHelper.Execute("DROP DATABASE IF EXISTS pms_test WITH (FORCE)");
            DbHelper.Execute("CREATE DATABASE pms_test");
            builder["Database"] = "pms_test";
            Environment.SetEnvironmentVariable("PMS_CONNECTION", builder.ConnectionString);
            DbHelper.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
        }

        /// <summary>A new key for rows that no other test touches.</summary>
        public static string Key()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>The values of one column, row by row.</summary>
        public static object[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(row => row[column]).ToArray();
        }
    }

    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<Database>
    {
    }
}
