using System;
using System.Globalization;

namespace torneTec.Veos.Components.PersistenceManager.Exceptions
{
    /// <summary>
    /// The exception that is thrown when the persistence manager cannot load or save an application.
    /// </summary>
    public class PersistenceManagerException : Exception
    {
        public PersistenceManagerException(string message)
            : base(message)
        {
        }

        public PersistenceManagerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public PersistenceManagerException(string format, params object[] args)
            : base(string.Format(CultureInfo.CurrentCulture, format, args))
        {
        }

        public PersistenceManagerException(string format, Exception innerException, params object[] args)
            : base(string.Format(CultureInfo.CurrentCulture, format, args), innerException)
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when a file has a schema version that the persistence manager does not support.
    /// </summary>
    public class PersistVersionNotSupportedException : Exception
    {
        public PersistVersionNotSupportedException(string message)
            : base(message)
        {
        }

        public PersistVersionNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public PersistVersionNotSupportedException(string format, params object[] args)
            : base(string.Format(CultureInfo.CurrentCulture, format, args))
        {
        }

        public PersistVersionNotSupportedException(string format, Exception innerException, params object[] args)
            : base(string.Format(CultureInfo.CurrentCulture, format, args), innerException)
        {
        }
    }
}
