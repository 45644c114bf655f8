/*
 * An xUnit collection fixture built once for the "db" collection: it recreates the pms_test
 * PostgreSQL database, loads Schema.sql, and adds helpers for unique keys and column values.
 */
using System.Data.Common;

namespace Tests
{
    public class Database
    {
        public Database()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = Environment.GetEnvironmentVariable("PMS_CONNECTION") ?? DbHelper.DefaultConnection };
            // Connects to the postgres database first, since PostgreSQL won't drop a database the
            // session is using; FORCE ends other sessions on pms_test.
            builder["Database"] = "postgres";
            Environment.SetEnvironmentVariable("PMS_CONNECTION", builder.ConnectionString);
            DbHelper.Execute("DROP DATABASE IF EXISTS pms_test WITH (FORCE)");
            DbHelper.Execute("CREATE DATABASE pms_test");
            builder["Database"] = "pms_test";
            Environment.SetEnvironmentVariable("PMS_CONNECTION", builder.ConnectionString);
            DbHelper.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
        }

        public static string Key()
        {
            // Twelve hex characters from a fresh Guid, used as unique keys such as workspace ids.
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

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
