using Example;
using System;
using System.IO;
using Xunit;

// Every test points the program's one database (a static setting) at its own file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A new database made as the example host makes it (the schema and the example's data), and the program's output.</summary>
    public abstract class DatabaseTest : IDisposable
    {
        private readonly string path = Path.GetTempFileName();
        protected readonly StringWriter Output = new StringWriter();

        protected DatabaseTest()
        {
            File.Delete(path);
            Program.OpenDatabase(path);
            Console.SetOut(Output);
        }

        public void Dispose()
        {
            File.Delete(path);
        }
    }
}
