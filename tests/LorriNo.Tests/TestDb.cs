using System;
using System.IO;
using Mono.Data.Sqlite;

namespace LorriNo.Tests
{
    // A test's own working folder, with the database made from the shipped schema and the shipped .led files.
    public static class TestDb
    {
        public static string Root
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("LORRINO_ROOT");
                if (!string.IsNullOrEmpty(env)) return env;
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (d != null && !File.Exists(Path.Combine(d, "LorriNo.csproj"))) d = Path.GetDirectoryName(d);
                return d;
            }
        }

        public static string Data { get { return Path.Combine(Root, "011_LorriNo", "data"); } }

        // Makes a new folder, makes it the current one, and lays the database (and .led files) in it.
        public static string NewWorkDir(bool withDatabase = true)
        {
            string dir = Path.Combine(Path.GetTempPath(), "lorrino-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            if (withDatabase) Exec(Path.Combine(dir, "LEDMobil_DB"), File.ReadAllText(Path.Combine(Data, "LEDMobil_DB.sql")));
            foreach (string led in Directory.Exists(Data) ? Directory.GetFiles(Data, "*.led") : new string[0])
                File.Copy(led, Path.Combine(dir, Path.GetFileName(led)));
            return dir;
        }

        // Runs SQL straight on a database file (to fill or read it behind the program's back).
        public static void Exec(string file, string sql)
        {
            using (var c = new SqliteConnection("Data Source=" + file))
            {
                c.Open();
                using (var cmd = new SqliteCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string file, string sql)
        {
            using (var c = new SqliteConnection("Data Source=" + file))
            {
                c.Open();
                using (var cmd = new SqliteCommand(sql, c)) return cmd.ExecuteScalar();
            }
        }
    }
}
