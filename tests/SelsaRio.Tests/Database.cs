using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>
    /// Starts the built SQL Server stand-in (stubs/SqlServer) once per test run on 127.0.0.1:14331 with a fresh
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
            string args = string.Format("\"{0}\" --port 14331 --data \"{1}\" --schema \"{2}\"",
                Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "SqlServerStandIn.dll"), m_DataFile,
                Path.Combine(root, "Web", "App_Data", "schema.sql"));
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
