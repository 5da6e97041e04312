using System;
using System.IO;
using GALLALIA.Common;
using Xunit;

// SqlHelper's connection is static and shared: no two tests may use it at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALLALIA.Tests
{
    /// <summary>
    /// Runs each test in a new working folder, where the connection string's Data\warehouse.mdb lies;
    /// with <c>build</c> the database is made there from warehouse.sql through SqlHelper.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        private readonly string folder = Directory.GetCurrentDirectory();
        private readonly string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected DatabaseTest(bool build = true)
        {
            SqlHelper.Close();
            Directory.CreateDirectory(Path.Combine(work, "Data"));
            Directory.SetCurrentDirectory(work);
            if (!build) { return; }
            SqlHelper.Open();
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "warehouse.sql"));
            foreach (string statement in schema.Split(';'))
            {
                if (statement.Trim() != "") { SqlHelper.ExecuteNonQuery(statement); }
            }
        }

        public void Dispose()
        {
            SqlHelper.Close();
            Directory.SetCurrentDirectory(folder);
            Directory.Delete(work, true);
        }
    }
}
