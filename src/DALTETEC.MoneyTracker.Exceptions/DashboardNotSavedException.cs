/*
 * Exception raised when a dashboard cannot be saved, carrying an optional message and underlying
 * cause through the usual constructor set.
 */
using System;
using System.Runtime.Serialization;

namespace DALTETEC.MoneyTracker.Exceptions
{
    [Serializable]
    public class DashboardNotSavedException : Exception
    {
        public DashboardNotSavedException()
        {
        }

        public DashboardNotSavedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Wraps the lower-level failure so its details stay available to the caller.
        /// </summary>
        public DashboardNotSavedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected DashboardNotSavedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
