using ServiceStack.OrmLite;
using System;
using System.Data;
using System.Linq.Expressions;

namespace InovarDal.IdentOrmModel
{
    public static class IdentDataConnection
    {
        /// <summary>The connection factory of the database; the host sets it at start.</summary>
        public static OrmLiteConnectionFactory DBFactory { get; set; }

        /// <summary>Writes only the field that <paramref name="onlyFields"/> names, in the rows that <paramref name="where"/> matches.</summary>
        public static void UpdateOnly<T, TKey>(T obj, Expression<Func<T, TKey>> onlyFields, Expression<Func<T, bool>> where) where T : new()
        {
            using (IDbConnection db = DBFactory.OpenDbConnection())
            {
                db.UpdateOnly(obj, onlyFields, where);
            }
        }
    }

    public static class IdentOrmExtensions
    {
        /// <summary>Saves through the ORM's Save; <paramref name="userAndIp"/> tells who saves.</summary>
        public static void Save<T>(this IDbConnection db, T obj, string userAndIp)
        {
            OrmLiteExtensions.Save(db, obj);
        }
    }
}
