using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Web;
using COMPONENTS.Data;
using Mono.Data.Sqlite;

namespace PROJETO.DataAccessObjects
{
    /// <summary>
    /// Data access object over the SQLite file that the web.config connection string of a database
    /// names (SQLite stands in for the database server the pages were written against). The file
    /// is made from App_Data/&lt;database&gt;.sql when it is missing. Values go in as parameters
    /// @p0, @p1, ... in the order given.
    /// </summary>
    public class DataAccessObject
    {
        private static readonly object CreateLock = new object();

        private readonly string connectionString;

        public DataAccessObject(string DatabaseName)
        {
            string appData = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            connectionString = ConfigurationManager.ConnectionStrings[DatabaseName].ConnectionString
                .Replace("|DataDirectory|", appData + Path.DirectorySeparatorChar);
            lock (CreateLock)
            {
                if (!File.Exists(new SqliteConnectionStringBuilder(connectionString).DataSource))
                    Execute(File.ReadAllText(Path.Combine(appData, DatabaseName + ".sql")));
            }
        }

        /// <summary>
        /// Quotes a column name for SQL text.
        /// </summary>
        public string PoeColAspas(string Column)
        {
            return "\"" + Column.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Turns a value formatted in the site's culture into a SQL literal: a number in invariant
        /// form ("1.234,5" gives 1234.5; text that is no number throws), anything else quoted.
        /// </summary>
        public string ToSql(string Value, FieldType Type)
        {
            if (Type == FieldType.Number)
                return decimal.Parse(Value, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
            return "'" + Value.Replace("'", "''") + "'";
        }

        public DataTable Query(string Sql, params object[] Values)
        {
            using (SqliteConnection connection = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(Command(connection, Sql, Values)))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        public object Scalar(string Sql, params object[] Values)
        {
            using (SqliteConnection connection = Open())
                return Command(connection, Sql, Values).ExecuteScalar();
        }

        public int Execute(string Sql, params object[] Values)
        {
            using (SqliteConnection connection = Open())
                return Command(connection, Sql, Values).ExecuteNonQuery();
        }

        private SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return command;
        }
    }
}
