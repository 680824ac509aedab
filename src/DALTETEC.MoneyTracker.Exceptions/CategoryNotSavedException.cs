/*
 * Exception raised when a category cannot be saved, carrying an optional message and inner cause
 * through the usual constructor set.
 */
using System;
using System.Runtime.Serialization;

namespace DALTETEC.MoneyTracker.Exceptions
{
    [Serializable]
    public class CategoryNotSavedException : Exception
    {
        public CategoryNotSavedException()
        {
        }

        public CategoryNotSavedException(string message)
            : base(message)
        {
        }

        public CategoryNotSavedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, for use with the Serializable attribute.
        /// </summary>
        protected CategoryNotSavedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
