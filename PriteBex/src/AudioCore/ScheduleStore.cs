using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Data.Sqlite;

[assembly: InternalsVisibleTo("PriteBexTests")]

namespace AudioCore
{
    // ======================================================================
    /** One schedule as FormScheduleEdit saves it.
     */
    internal class ScheduleRecord
    {
        public int Id;
        public int Kind;            // 0 hour range, 1 daily, 2 weekly
        public int Days;            // bit n set: DayOfWeek n (0 Sunday)
        public DateTime DateTo;
        public TimeSpan TimeFrom;
        public TimeSpan TimeTo;
        public string Name = "";    // id in Lookup's name list
        public int Action;          // index of the basic action
        public string Message = "";
        public string Folder = "";
    }

    // ======================================================================
    /** The schedules, in a SQLite file in the user's application data folder.
     */
    internal class ScheduleStore
    {
        const string Columns = "kind, days, date_to, time_from, time_to, name, action, message, path";

        static ScheduleStore()
        {
            SQLitePCL.Batteries_V2.Init();
        }

        SqliteConnection db;

        // ----------------------------------------------------------------------
        /** @return 0 on success; creates the table the first time.
         */
        public int Open()
        {
            try
            {
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PriteBex");
                Directory.CreateDirectory(dir);
                db = new SqliteConnection("Data Source=" + Path.Combine(dir, "schedule.db"));
                db.Open();
                Command("CREATE TABLE IF NOT EXISTS schedule (id INTEGER PRIMARY KEY AUTOINCREMENT, kind INTEGER, days INTEGER, date_to TEXT, time_from TEXT, time_to TEXT, name TEXT, action INTEGER, message TEXT, path TEXT)").ExecuteNonQuery();
                return 0;
            }
            catch (Exception)
            {
                Close();
                return -1;
            }
        }

        public void Close()
        {
            db?.Dispose();
            db = null;
        }

        // ----------------------------------------------------------------------
        public List<ScheduleRecord> fcGetList()
        {
            return Read(Command("SELECT id, " + Columns + " FROM schedule ORDER BY id"));
        }

        /** @return the schedule of that id, or null.
         */
        public ScheduleRecord fcGet(int nId)
        {
            List<ScheduleRecord> list = Read(Command("SELECT id, " + Columns + " FROM schedule WHERE id = $id", nId));
            return list.Count > 0 ? list[0] : null;
        }

        /** Inserts a schedule whose Id is 0 (and gives it its new id), else updates the one of its Id.
         */
        public void fSave(ScheduleRecord item)
        {
            SqliteCommand cmd = item.Id == 0
                ? Command("INSERT INTO schedule (" + Columns + ") VALUES ($kind, $days, $date_to, $time_from, $time_to, $name, $action, $message, $path)")
                : Command("UPDATE schedule SET kind = $kind, days = $days, date_to = $date_to, time_from = $time_from, time_to = $time_to, name = $name, action = $action, message = $message, path = $path WHERE id = $id", item.Id);
            cmd.Parameters.AddWithValue("$kind", item.Kind);
            cmd.Parameters.AddWithValue("$days", item.Days);
            cmd.Parameters.AddWithValue("$date_to", item.DateTo.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            cmd.Parameters.AddWithValue("$time_from", item.TimeFrom.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture));
            cmd.Parameters.AddWithValue("$time_to", item.TimeTo.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture));
            cmd.Parameters.AddWithValue("$name", item.Name);
            cmd.Parameters.AddWithValue("$action", item.Action);
            cmd.Parameters.AddWithValue("$message", item.Message);
            cmd.Parameters.AddWithValue("$path", item.Folder);
            cmd.ExecuteNonQuery();
            if (item.Id == 0)
            {
                item.Id = Convert.ToInt32(Command("SELECT last_insert_rowid()").ExecuteScalar());
            }
        }

        public void fDelete(int nId)
        {
            Command("DELETE FROM schedule WHERE id = $id", nId).ExecuteNonQuery();
        }

        public void fDeleteAll()
        {
            Command("DELETE FROM schedule").ExecuteNonQuery();
        }

        // ----------------------------------------------------------------------
        SqliteCommand Command(string sql, int nId = 0)
        {
            SqliteCommand cmd = db.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddWithValue("$id", nId);
            return cmd;
        }

        static List<ScheduleRecord> Read(SqliteCommand cmd)
        {
            List<ScheduleRecord> list = new List<ScheduleRecord>();
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(new ScheduleRecord
                    {
                        Id = reader.GetInt32(0),
                        Kind = reader.GetInt32(1),
                        Days = reader.GetInt32(2),
                        DateTo = DateTime.ParseExact(reader.GetString(3), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                        TimeFrom = TimeSpan.Parse(reader.GetString(4), CultureInfo.InvariantCulture),
                        TimeTo = TimeSpan.Parse(reader.GetString(5), CultureInfo.InvariantCulture),
                        Name = reader.GetString(6),
                        Action = reader.GetInt32(7),
                        Message = reader.GetString(8),
                        Folder = reader.GetString(9),
                    });
                }
            }
            return list;
        }
    }

    // ======================================================================
    /** The names a schedule can be given (FormScheduleEdit's name list).
     */
    internal class Lookup
    {
        static readonly Lookup instance = new Lookup();

        public static Lookup Instance()
        {
            return instance;
        }

        /** @return id -> name, the default name first (id "0").
         */
        public Dictionary<string, string> fcGetUserList(int kind, string defaultName)
        {
            return new Dictionary<string, string> { { "0", defaultName } };
        }
    }
}
