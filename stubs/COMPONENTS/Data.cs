// Stand-in for the code generator's runtime library COMPONENTS.dll (not served): data access over
// SQLite through Mono.Data.Sqlite, field types and the date field. Written from the program's calls.
using System;
using System.Data;
using System.Globalization;
using Mono.Data.Sqlite;

namespace COMPONENTS.Data
{
    public enum FieldType { Bigint, Double, Boolean, Date, String, Char }

    public class DataAccessObject
    {
        private readonly SqliteConnection Connection;
        private SqliteTransaction Transaction;

        public DataAccessObject(string ConnectionString) { Connection = new SqliteConnection(ConnectionString); }

        public void BeginTrans()
        {
            Connection.Open();
            Transaction = Connection.BeginTransaction();
        }

        public void CommitTrans() { EndTrans(true); }

        public void RollBack() { EndTrans(false); }

        private void EndTrans(bool Commit)
        {
            if (Transaction == null) return;
            if (Commit) Transaction.Commit(); else Transaction.Rollback();
            Transaction = null;
            Connection.Close();
        }

        // Runs a command; values are bound to @p0, @p1...; the connection stays open only inside a transaction.
        private T Run<T>(string Sql, object[] Values, Func<SqliteCommand, T> Action)
        {
            if (Transaction == null) Connection.Open();
            try
            {
                using (var Command = new SqliteCommand(Sql, Connection, Transaction))
                {
                    for (int i = 0; i < Values.Length; i++) Command.Parameters.AddWithValue("@p" + i, Values[i] ?? DBNull.Value);
                    return Action(Command);
                }
            }
            finally { if (Transaction == null) Connection.Close(); }
        }

        public DataTable Query(string Sql, params object[] Values)
        {
            return Run(Sql, Values, c => { var Table = new DataTable(); new SqliteDataAdapter(c).Fill(Table); return Table; });
        }

        public int Execute(string Sql, params object[] Values) { return Run(Sql, Values, c => c.ExecuteNonQuery()); }

        public string ToSql(string Value, FieldType Type) { return ToSql(Value, Type, false); }

        // A screen value (current culture) as an SQL literal.
        public string ToSql(string Value, FieldType Type, bool AllowNull)
        {
            if (string.IsNullOrEmpty(Value)) return "NULL";
            switch (Type)
            {
                case FieldType.Bigint:
                case FieldType.Double: return double.Parse(Value, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
                case FieldType.Boolean: return bool.Parse(Value) ? "1" : "0";
                case FieldType.Date: Value = DateTime.Parse(Value, CultureInfo.CurrentCulture).ToString("yyyy-MM-dd HH:mm:ss"); break;
            }
            return "'" + Value.Replace("'", "''") + "'";
        }

        public string PoeColAspas(string Name) { return "[" + Name + "]"; }
    }

    public class DateField
    {
        private readonly DateTime? Value;

        public DateField(string Format, string Value)
        {
            DateTime Date;
            if (DateTime.TryParse(Value, CultureInfo.CurrentCulture, DateTimeStyles.None, out Date)) this.Value = Date;
        }

        public string GetFormattedValue(string Format) { return Value.HasValue ? Value.Value.ToString(Format) : ""; }
    }
}
