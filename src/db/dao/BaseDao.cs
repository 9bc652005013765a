/*
 * Each DAO instance opens its own SQLite connection to timecard.db in the application work folder
 * and creates the userInfo and wk_tmcard tables if they are absent. Subclasses get LINQ
 * DataContext objects over that connection. Dispose closes it, so callers wrap every DAO in using,
 * as mainForm and the tests do.
 */
using System;
using System.Data.Linq;
using System.IO;

using Mono.Data.Sqlite;

using RalraDor.PitoTime.util;

namespace RalraDor.PitoTime.db.dao
{
    /// <summary>
    /// データフォルダの SQLite データベースに接続し、無ければテーブルを作る。
    /// </summary>
    public abstract class BaseDao : IDisposable
    {
        private const String DBFILE = "timecard.db";
        /// <summary>
        /// The key (idm, type) allows at most one wk_tmcard row per card and type, which is why
        /// mainForm deletes an existing row before inserting a new one.
        /// </summary>
        private const String SCHEMA =
            "CREATE TABLE IF NOT EXISTS userInfo (idm TEXT NOT NULL PRIMARY KEY, username TEXT NOT NULL, password TEXT NOT NULL);" +
            "CREATE TABLE IF NOT EXISTS wk_tmcard (idm TEXT NOT NULL, type INTEGER NOT NULL, tm TEXT, PRIMARY KEY (idm, type));";

        private readonly SqliteConnection connection;

        protected BaseDao()
        {
            connection = new SqliteConnection("Data Source=" + Path.Combine(Utils.getAppWorkPath(), DBFILE));
            connection.Open();
            using (SqliteCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = SCHEMA;
                // Both CREATE statements run in one call on every DAO construction; IF NOT EXISTS
                // makes these repeats harmless.
                cmd.ExecuteNonQuery();
            }
        }

        protected DataContext createDataContext()
        {
            return new DataContext(connection);
        }

        public void Dispose()
        {
            connection.Close();
        }
    }
}
