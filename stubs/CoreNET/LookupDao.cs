// Replacement for the lookup data access of the CoreNET library, which no package registry
// serves: only the members that the pages call, on SQLite (schema: src/App_Data/schema.sql).
using System;
using System.Collections;
using System.Data;
using Mono.Data.Sqlite;

namespace CoreNET.Common.Base
{
    public class BaseParameter
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
    }

    public interface ILookupDao
    {
        IList QueryParameters(string stmt);
        object[] ExecuteQuery(string stmt, Hashtable parameters);
    }

    public class LookupDao : ILookupDao
    {
        private readonly string connectionString;

        public LookupDao(string connectionString)
        {
            this.connectionString = connectionString;
        }

        // The filter fields of a statement: Key is the name, Value the label.
        public IList QueryParameters(string stmt)
        {
            ArrayList list = new ArrayList();
            foreach (DataRow row in Query("SELECT NAME, LABEL FROM LOOKUP_PARAM WHERE STMT = @STMT ORDER BY ORD",
                new Hashtable { { "STMT", stmt } }).Rows)
            {
                list.Add(new BaseParameter { Key = (string)row[0], Value = (string)row[1] });
            }
            return list;
        }

        // Runs the statement's SQL; returns { rows, "comma-separated key columns" }.
        public object[] ExecuteQuery(string stmt, Hashtable parameters)
        {
            DataTable def = Query("SELECT SQL, KEYS FROM LOOKUP_STMT WHERE STMT = @STMT", new Hashtable { { "STMT", stmt } });
            if (def.Rows.Count == 0)
                throw new ArgumentException("Lookup statement '" + stmt + "' is not defined.");
            return new object[] { Query((string)def.Rows[0][0], parameters), def.Rows[0][1] };
        }

        private DataTable Query(string sql, Hashtable parameters)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                foreach (DictionaryEntry entry in parameters)
                    command.Parameters.AddWithValue("@" + entry.Key, entry.Value);
                DataTable table = new DataTable();
                new SqliteDataAdapter(command).Fill(table);
                return table;
            }
        }
    }
}
