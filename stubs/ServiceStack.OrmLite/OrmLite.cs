// Stand-in for ServiceStack.OrmLite (not served by any registry here): SQLite connections through
// Mono.Data.Sqlite and the few mapping calls the project makes. Table = class name, column =
// property name; [Ignore] marks a property that is no column; a list is stored as JSON text.
using Mono.Data.Sqlite;
using ServiceStack.DataAnnotations;
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ServiceStack.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreAttribute : Attribute { }
}

namespace ServiceStack.OrmLite
{
    public class OrmLiteConnectionFactory
    {
        public string ConnectionString { get; }
        public OrmLiteConnectionFactory(string connectionString) { ConnectionString = connectionString; }

        public IDbConnection OpenDbConnection()
        {
            IDbConnection db = new SqliteConnection(ConnectionString);
            db.Open();
            return db;
        }
    }

    public static class OrmLiteExtensions
    {
        /// <summary>The rows of T's table that the predicate accepts; it is applied to the rows read.</summary>
        public static List<T> Select<T>(this IDbConnection db, Expression<Func<T, bool>> predicate) where T : new()
        {
            List<T> rows = new List<T>();
            using (IDbCommand cmd = Command(db, "SELECT * FROM [" + typeof(T).Name + "]"))
            using (IDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    T row = new T();
                    foreach (PropertyInfo p in Columns<T>())
                        p.SetValue(row, FromDb(reader[p.Name], p.PropertyType));
                    rows.Add(row);
                }
            }
            // Real OrmLite turns the predicate into a SQL WHERE clause. This stub reads every row
            // of the table and filters them in memory with the compiled predicate.
            return rows.Where(predicate.Compile()).ToList();
        }

        public static T FirstOrDefault<T>(this IDbConnection db, Expression<Func<T, bool>> predicate) where T : new()
            => db.Select(predicate).FirstOrDefault();

        /// <summary>Inserts when the Id is 0 (setting the new Id) or no row has that Id yet; else updates.</summary>
        public static void Save<T>(this IDbConnection db, T obj)
        {
            PropertyInfo id = typeof(T).GetProperty("Id");
            int key = (int)id.GetValue(obj);
            List<PropertyInfo> columns = Columns<T>().Where(p => p != id).ToList();
            string table = "[" + typeof(T).Name + "]";
            bool exists = key != 0 && Convert.ToInt64(Command(db, "SELECT COUNT(*) FROM " + table + " WHERE Id = @Id", new[] { id }, obj).ExecuteScalar()) > 0;
            if (exists)
            {
                Command(db, "UPDATE " + table + " SET " + string.Join(", ", columns.Select(p => p.Name + " = @" + p.Name))
                    + " WHERE Id = @Id", columns.Concat(new[] { id }), obj).ExecuteNonQuery();
                return;
            }
            if (key != 0) columns.Add(id);
            Command(db, "INSERT INTO " + table + " (" + string.Join(", ", columns.Select(p => p.Name)) + ") VALUES ("
                + string.Join(", ", columns.Select(p => "@" + p.Name)) + ")", columns, obj).ExecuteNonQuery();
            if (key == 0) id.SetValue(obj, Convert.ToInt32(Command(db, "SELECT last_insert_rowid()").ExecuteScalar()));
        }

        /// <summary>Writes only the one column that <paramref name="field"/> names, in the rows that <paramref name="where"/> accepts.</summary>
        public static void UpdateOnly<T, TKey>(this IDbConnection db, T obj, Expression<Func<T, TKey>> field, Expression<Func<T, bool>> where) where T : new()
        {
            PropertyInfo column = (PropertyInfo)((MemberExpression)field.Body).Member;
            PropertyInfo id = typeof(T).GetProperty("Id");
            foreach (T row in db.Select(where))
            {
                column.SetValue(row, column.GetValue(obj));
                Command(db, "UPDATE [" + typeof(T).Name + "] SET " + column.Name + " = @" + column.Name + " WHERE Id = @Id",
                    new[] { column, id }, row).ExecuteNonQuery();
            }
        }

        private static IEnumerable<PropertyInfo> Columns<T>() =>
            typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetCustomAttribute<IgnoreAttribute>() == null);

        private static IDbCommand Command(IDbConnection db, string sql, IEnumerable<PropertyInfo> parameters = null, object obj = null)
        {
            IDbCommand cmd = db.CreateCommand();
            cmd.CommandText = sql;
            foreach (PropertyInfo p in parameters ?? Enumerable.Empty<PropertyInfo>())
                cmd.Parameters.Add(new SqliteParameter("@" + p.Name, ToDb(p.GetValue(obj))));
            return cmd;
        }

        private static object ToDb(object value)
        {
            if (value == null || value is string || value is byte[] || value.GetType().IsPrimitive) return value;
            if (value is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Complex values such as lists are written here as JSON text, whereas OrmLite by
            // default stores them as JSV text.
            return JsonSerializer.SerializeToString(value, value.GetType());
        }

        private static object FromDb(object value, Type type)
        {
            if (value == null || value is DBNull) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (type.IsPrimitive || type == typeof(DateTime)) return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            return JsonSerializer.DeserializeFromString((string)value, type);
        }
    }
}
