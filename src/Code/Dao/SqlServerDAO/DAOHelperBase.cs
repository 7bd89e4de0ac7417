namespace Code.Dao.SqlServerDAO
{
    public static class DAOHelperBase
    {
        /// <summary>
        /// A single process-wide connection string that any caller can read or replace at any time.
        /// </summary>
        private static string _DbConnectionString;

        public static string DbConnectionString
        {
            get { return DAOHelperBase._DbConnectionString; }
            set { DAOHelperBase._DbConnectionString = value; }
        }
    }
}
