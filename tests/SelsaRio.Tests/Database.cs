using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>
    /// Starts the built SQL Server stand-in (stubs/SqlServer) once per test run, on the port App.config names, with a fresh
    /// data file and the schema Web/App_Data/schema.sql; App.config points connection string "SelsaRio" at it.
    /// </summary>
    public sealed class Database : IDisposable
    {
        private readonly Process m_Server;
        private readonly string m_DataFile = Path.Combine(Path.GetTempPath(), "selsario-test-" + Guid.NewGuid().ToString("N") + ".db");

        public Database()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "SelsaRio.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
            // The port is the one App.config's connection string "SelsaRio" names (127.0.0.1,14331).
            string port = new SqlConnectionStringBuilder(new LsDataAccess.TDataAccess().GetConnectString()).DataSource.Split(',')[1];
            string args = string.Format("\"{0}\" --port {3} --data \"{1}\" --schema \"{2}\"",
                Path.Combine(root, "stubs", "SqlServer", "bin", "SqlServerStandIn.dll"), m_DataFile,
                Path.Combine(root, "Web", "App_Data", "schema.sql"), port);
            m_Server = Process.Start(new ProcessStartInfo("dotnet", args) { UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            while ((line = m_Server.StandardOutput.ReadLine()) != null && !line.Contains("listening on")) { }
            if (line == null) throw new InvalidOperationException("SQL Server stand-in did not start");
        }

        public void Dispose()
        {
            if (!m_Server.HasExited) m_Server.Kill();
            m_Server.WaitForExit();
            File.Delete(m_DataFile);
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<Database> { }
}
