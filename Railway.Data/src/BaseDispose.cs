namespace Railway.Data
{
    using System;
    using System.Data.SqlClient;

    /*
    * Dispose resources
    */
    public class BaseDispose : IDisposable
    {
        private bool disposed = false;
        /*
                                  * Dispose to free resource
                                  * Implements IDisposables
                                  */
        public void Dispose()
        {
            //Do not change this code. Put clean-up code in Dispose(bool disposing) below.
            Dispose(true);
            // Stops the finalizer from running after an explicit Dispose, so the clean-up is not
            // repeated.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Only records that disposal happened. Derived classes release their own resources
                // before calling down to this method.
                disposed = true;
            }
        }

        // This finalizer will run only if the Dispose method does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide finalizer in types derived from this class.
        ~BaseDispose()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
    }
}
