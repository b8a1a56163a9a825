// Stand-in for SubSonic's ActiveRecord (not served by any registry here): a record that loads itself
// by key and saves itself, handing on to the OrmLite stand-in.
using ServiceStack.OrmLite;
using System.Data;
using System.Linq;

namespace SubSonic
{
    public abstract class ActiveRecord
    {
        /// <summary>The database every record uses; the host sets it at start, as SubSonic's provider setting would.</summary>
        public static OrmLiteConnectionFactory Provider { get; set; }
    }

    public abstract class ActiveRecord<T> : ActiveRecord where T : ActiveRecord<T>, new()
    {
        public void Save()
        {
            using (IDbConnection db = Provider.OpenDbConnection())
                db.Save((T)this);
        }

        /// <summary>Fills this record from the row whose Id is the key; leaves it blank when there is none.</summary>
        protected void LoadByKey(int key)
        {
            T row;
            using (IDbConnection db = Provider.OpenDbConnection())
                row = db.FirstOrDefault<T>(x => (int)typeof(T).GetProperty("Id").GetValue(x) == key);
            if (row == null) return;
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanWrite))
                p.SetValue(this, p.GetValue(row));
        }
    }
}
