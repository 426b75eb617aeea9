/*
 * Opens a new sqlite-net connection to the database file named intruderLogFileName under the home
 * activity's root path.
 */
using System.IO;
using SQLite;

namespace SecureCalcAndroid.Classes
{
    public class DBConnection
    {
        public static SQLiteConnection CreateDB()
        {
            string _dbPath = Path.Combine(HomePageActivity.instance.RootPath,clsGeneralOperation.intruderLogFileName);
            SQLiteConnection conn = new SQLiteConnection(_dbPath, true);
            return conn;
        }
    }
}
