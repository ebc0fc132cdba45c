using System.Data.SqlClient;

namespace Nodes.Asset.DataAccess
{
    /// <summary>
    /// Summary description for DatabaseFactory class
    /// </summary>
    public sealed class DatabaseFactory
    {
        #region initialize class

        private DatabaseFactory()
        {
        }
        #endregion

        /// <summary>
        /// Returns the Database
        /// </summary>
        public static Database CreateDatabase()
        {
            // Every call returns the same shared instance. No new object is ever created.
            return Database.Instance;
        }
    }
}
