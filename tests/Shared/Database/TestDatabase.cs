using System;
using System.Data.SQLite;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace SwsTests
{
    /// <summary>
    /// A fresh database file, created from the script that ships with the service, in the folder
    /// that the connection strings name (|DataDirectory|). Tests skip where the SQLite native
    /// library does not exist for the machine.
    /// </summary>
    internal static class TestDatabase
    {
        private static readonly string Unavailable = ProbeSQLite();

        public static void Create()
        {
            Skip.If(Unavailable != null, Unavailable);
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sws-db-" + Guid.NewGuid().ToString("N"))).FullName;
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "Sws.db")))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = File.ReadAllText("SwsDatabase.sql");
                command.ExecuteNonQuery();
            }
        }

        private static string ProbeSQLite()
        {
            try
            {
                using (var connection = new SQLiteConnection("Data Source=:memory:"))
                {
                    connection.Open();
                }
                return null;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException || ex is BadImageFormatException)
            {
                return $"The SQLite native library does not exist for this machine ({RuntimeInformation.ProcessArchitecture}): {ex.Message}";
            }
        }
    }
}
