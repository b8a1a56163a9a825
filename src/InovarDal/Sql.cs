/*
 * Runs SQL on the database that IdentDataConnection.DBFactory points at, so DBFactory must be set
 * first. Each call opens its own connection and closes it when done. Rows reads every row, Scalar
 * takes the first value from Rows, and Execute runs statements that return no rows; all of them
 * build their command through Command.
 */
using InovarDal.IdentOrmModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace InovarDal
{
    /// <summary>SQL on the database of IdentDataConnection.DBFactory; the values bind as @p0, @p1, ...</summary>
    internal static class Sql
    {
        /// <summary>The rows read, each as its values; NULL reads as null.</summary>
        internal static List<object[]> Rows(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (IDbConnection db = IdentDataConnection.DBFactory.OpenDbConnection())
            using (IDataReader reader = Command(db, sql, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    // Turning DBNull into null lets callers cast directly, so a NULL Email reads
                    // as (string)null.
                    rows.Add(row.Select(v => v is DBNull ? null : v).ToArray());
                }
            }
            return rows;
        }

        /// <summary>The first value of the first row; null when there is none.</summary>
        internal static object Scalar(string sql, params object[] values)
        {
            // No row gives null, which callers turn into 0 with Convert.ToInt32.
            return Rows(sql, values).Select(r => r[0]).FirstOrDefault();
        }

        internal static void Execute(string sql, params object[] values)
        {
            using (IDbConnection db = IdentDataConnection.DBFactory.OpenDbConnection())
            {
                Command(db, sql, values).ExecuteNonQuery();
            }
        }

        private static IDbCommand Command(IDbConnection db, string sql, object[] values)
        {
            IDbCommand cmd = db.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter p = cmd.CreateParameter();
                // Names follow position, so the third value binds as @p2.
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }
}
