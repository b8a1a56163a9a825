// The example host: opens the school's database (a new file is created from Schema.sql and the
// example's data), puts the treatment screen on a form, populates it and shows it.
using Gizmox.WebGUI.Forms;
using InovarDal.IdentOrmModel;
using InovarMais.Core.Shared;
using PedidosJustificacaoFaltas;
using ServiceStack.OrmLite;
using SubSonic;
using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: Example <database file> <class id> <application> [request id]");
                return 2;
            }
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("pt-PT");
            OpenDatabase(args[0]);
            int idTurma = int.Parse(args[1]);
            AppItem app = (AppItem)Enum.Parse(typeof(AppItem), args[2]);

            Show(idTurma, app, args.Length > 3 ? int.Parse(args[3]) : (int?)null);
            return 0;
        }

        /// <summary>Puts the screen on a form, populates it for the class, or on the one request when one is given, and shows it.</summary>
        public static TratarPedidosJustificacao Show(int idTurma, AppItem app, int? idPedido)
        {
            TratarPedidosJustificacao screen = new TratarPedidosJustificacao();
            Form form = new Form();
            form.Controls.Add(screen);
            if (idPedido.HasValue)
                screen.Populate(idTurma, app, idPedido.Value, Environment.UserName, "127.0.0.1");
            else
                screen.Populate(idTurma, app, Environment.UserName, "127.0.0.1");
            form.Show();
            return screen;
        }

        /// <summary>Points the program and its records at the database file, first creating it from Schema.sql and the example's data when it does not exist.</summary>
        public static void OpenDatabase(string path)
        {
            bool isNew = !File.Exists(path);
            OrmLiteConnectionFactory factory = new OrmLiteConnectionFactory("Data Source=" + path);
            IdentDataConnection.DBFactory = factory;
            ActiveRecord.Provider = factory;
            if (!isNew) return;

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            using (IDbConnection db = factory.OpenDbConnection())
            using (IDbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = File.ReadAllText(Path.Combine(folder, "Schema.sql")) + File.ReadAllText(Path.Combine(folder, "data.sql"));
                cmd.ExecuteNonQuery();
            }
        }
    }
}
