using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DatabaseOperation.Contract
{
    /// <summary>
    /// The one way to the database for every data class: opens a connection from PMS_CONNECTION
    /// (default: the local server) and runs SQL whose values go in as $1, $2 ... parameters.
    /// </summary>
    public static class DbHelper
    {
        public const string DefaultConnection = "Host=localhost;Username=postgres;Password=postgres;Database=pms";

        private static NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(Environment.GetEnvironmentVariable("PMS_CONNECTION") ?? DefaultConnection);
            connection.Open();
            return connection;
        }

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] args)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            foreach (object arg in args)
            {
                command.Parameters.Add(new NpgsqlParameter { Value = arg ?? DBNull.Value });
            }
            return command;
        }

        public static DataTable Table(string sql, params object[] args)
        {
            using NpgsqlConnection connection = Open();
            DataTable table = new DataTable();
            new NpgsqlDataAdapter(Command(connection, sql, args)).Fill(table);
            return table;
        }

        /// <summary>One table per statement (separated by ';'), each taking the same values.</summary>
        public static DataSet Set(string sql, params object[] args)
        {
            DataSet set = new DataSet();
            foreach (string select in sql.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                set.Tables.Add(Table(select, args));
            }
            return set;
        }

        public static object Scalar(string sql, params object[] args)
        {
            using NpgsqlConnection connection = Open();
            object value = Command(connection, sql, args).ExecuteScalar();
            return value == DBNull.Value ? null : value;
        }

        public static int Execute(string sql, params object[] args)
        {
            using NpgsqlConnection connection = Open();
            return Command(connection, sql, args).ExecuteNonQuery();
        }

        /// <summary>The rows as objects whose properties take the columns of the same name.</summary>
        public static List<T> List<T>(string sql, params object[] args) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in Table(sql, args).Rows)
            {
                T item = new T();
                foreach (var property in typeof(T).GetProperties().Where(property => row.Table.Columns.Contains(property.Name) && row[property.Name] != DBNull.Value))
                {
                    property.SetValue(item, row[property.Name]);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>Inserts the row when keyValue is 0 or empty, else updates that row; returns its key as text.</summary>
        public static string Save(string table, string key, object keyValue, string columns, params object[] values)
        {
            string[] names = columns.Split(',');
            if (keyValue == null || keyValue.Equals(0) || keyValue.Equals(""))
            {
                return Convert.ToString(Scalar($"INSERT INTO {table} ({columns}) VALUES ({string.Join(",", names.Select((name, i) => "$" + (i + 1)))}) RETURNING {key}", values));
            }
            return Convert.ToString(Scalar($"UPDATE {table} SET {string.Join(",", names.Select((name, i) => name + "=$" + (i + 1)))},dModifyOn=clock_timestamp() WHERE {key}=${names.Length + 1} RETURNING {key}", values.Append(keyValue).ToArray()));
        }

        /// <summary>The history rows of one record of an audited table, oldest first.</summary>
        public static DataTable Audit(string table, string key, object keyValue)
        {
            return Table($"SELECT * FROM {table}_History WHERE {key}::text = $1 ORDER BY dModifyOn", Convert.ToString(keyValue));
        }

        /// <summary>Runs the statement once per row of values in one transaction; returns what they returned.</summary>
        public static DataTable Batch(string sql, IEnumerable<object[]> rows)
        {
            using NpgsqlConnection connection = Open();
            using NpgsqlTransaction transaction = connection.BeginTransaction();
            DataTable table = new DataTable();
            foreach (object[] row in rows)
            {
                NpgsqlCommand command = Command(connection, sql, row);
                command.Transaction = transaction;
                new NpgsqlDataAdapter(command).Fill(table);
            }
            transaction.Commit();
            return table;
        }
    }
}
