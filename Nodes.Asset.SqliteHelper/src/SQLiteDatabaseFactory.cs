namespace Nodes.Asset.SqliteHelper
{
    /// <summary>
    /// Create database instance
    /// </summary>
    public sealed class SQLiteDatabaseFactory
    {
        /// <summary>
        /// Private so the class is used only through its static method.
        /// </summary>
        private SQLiteDatabaseFactory()
        {
        }

        /// <summary>
        /// Create database instance
        /// </summary>
        public static SQLiteDatabase CreateDatabase()
        {
            // Always returns the same shared instance, and calls InitDatabase on every call, not
            // only the first.
            SQLiteDatabase database = SQLiteDatabase.Instance;
            database.InitDatabase();
            return database;
        }

    }
}
