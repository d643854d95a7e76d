/*
 * Wraps one SqlConnection for a single unit of work: a repository creates it in a using block,
 * calls ConnectToDB, builds commands on the public _connection, then calls DisconnectFromDB before
 * disposal closes and releases it.
 */
namespace Railway.Data
{
    using System.Data.SqlClient;
    using System.Security.Cryptography;

    public class SQLDBConnection : BaseDispose
    {
        public SqlConnection _connection;
        /// <summary>
        /// The RAILWAYDB connection string of the program's config file. With none, ConnectToDB
        /// reports false.
        /// </summary>
        private readonly string _connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RAILWAYDB"]?.ConnectionString;
        private bool disposed = false;

        public SQLDBConnection(string connectionString)
        {
            _connection = new SqlConnection(connectionString);
        }

        /// <summary>
        /// Field initializers run before this body, so _connectionString has already been read from
        /// the config here.
        /// </summary>
        public SQLDBConnection()
        {
            _connection = new SqlConnection(_connectionString);
        }

        //retry connection
        public void RetryConnection()
        {
            // Opens only when the connection is not already open, and ignores whether that attempt
            // succeeded.
            if (_connection != null && _connection.State == System.Data.ConnectionState.Open)
                return;
            ConnectToDB();
        }

        //check connection
        public bool CheckConnection()
        {
            if (_connection != null && _connection.State == System.Data.ConnectionState.Open)
                return true;
            return false;
        }

        //connect to database
        public bool ConnectToDB()
        {
            bool isHaveConnect = false;

            try
            {
                // Every exception from Open is swallowed, including the one for a connection that
                // is already open, so a second call returns false.
                _connection.Open();
                isHaveConnect = true;
            }
            catch
            {
            }
            return isHaveConnect;
        }
        
        public void DisconnectFromDB()
        {
            // Closes only a connection not yet closed and swallows errors, so the repositories'
            // repeated calls after the first do nothing.
            try
            {
                if (_connection != null)
                {
                    if(_connection.State != System.Data.ConnectionState.Closed)
                    {
                        _connection.Close();
                    }
                }
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Its own disposed flag, separate from the base class's, means a second Dispose call
            // skips closing and disposing.
            if (!disposed)
            {
                if (_connection.State != System.Data.ConnectionState.Closed)
                    _connection.Close();

                _connection.Dispose();

                disposed = true;
            }


            // Call base class implementation.
            base.Dispose(disposing);
        }
    }
}
