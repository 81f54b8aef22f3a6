/*
 * Runs the program's start steps with FileSavePath pointed at a fresh temporary folder. It then
 * checks what they leave behind: the database file's place and header, two schema columns, an
 * OAuth token request seen by the server, a stored token and a session id. Afterwards the setting
 * is pointed back at the fixture's data folder and the start steps run again before the temporary
 * folder is deleted, so later tests in the shared collection find their usual database.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using ABC.Tools;
using ALLETRO.Domain;
using Xunit;

namespace ALLETRO.Tests
{
    [Collection("App")]
    public class StartTests
    {
        readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

        static bool HasColumn(SQLiteConnection conn, string table, string column)
        {
            using (var cmd = new SQLiteCommand("pragma table_info(" + table + ")", conn))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (reader["name"].ToString() == column)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void StartStepsCreateTheDatabaseUnderFileSavePath()
        {
            // A new GUID per run keeps repeated runs from meeting an old folder.
            string dir = Path.Combine(Path.GetTempPath(), "alletro-start-" + Guid.NewGuid().ToString("N"));
            AppFixture.SetAppSettings(new Dictionary<string, string> { { "FileSavePath", dir } });
            try
            {
                int requests;
                // RequestLog is shared with the server's threads, so every read holds its lock.
                // The count taken here lets the later check look only at requests made by this
                // start.
                lock (app.Server.RequestLog)
                {
                    requests = app.Server.RequestLog.Count;
                }
                app.RunStartSteps();

                string file = Path.Combine(dir, "must.dll");
                Assert.True(File.Exists(file));
                // The connection string is expected to name the file with a forward slash after
                // the folder.
                Assert.Contains(dir + "/must.dll", DataBase.CONN);
                byte[] header = File.ReadAllBytes(file).Take(16).ToArray();
                // Plain SQLite files begin with exactly these 16 bytes. The file must not begin
                // with them, yet opening it through DataBase.CONN below must still work.
                Assert.NotEqual("SQLite format 3\0", Encoding.ASCII.GetString(header));
                using (var conn = new SQLiteConnection(DataBase.CONN))
                {
                    conn.Open();
                    Assert.True(HasColumn(conn, "app_token", "expired_time"));
                    Assert.True(HasColumn(conn, "app_store", "expired_time"));
                }
                lock (app.Server.RequestLog)
                {
                    // Skip(requests) limits the search to requests logged since the count above.
                    Assert.Contains(app.Server.RequestLog.Skip(requests), r => r.StartsWith("POST /soa/oauth/token"));
                }
                // With an empty uid and the "0" kind, a token is expected to be stored once start
                // has finished.
                Assert.NotEqual("", App.GetToken("", "0", "", ""));
                Assert.False(string.IsNullOrEmpty(Vars.SessionId));
            }
            finally
            {
                // Order matters here: the setting is restored and start rerun before the folder is
                // deleted, so DataBase.CONN no longer names a file inside it.
                AppFixture.SetAppSettings(new Dictionary<string, string> { { "FileSavePath", app.DataDir } });
                app.RunStartSteps();
                Directory.Delete(dir, true);
            }
        }
    }
}
