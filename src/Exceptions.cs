using System;

namespace NorleVio
{
    /// <summary>
    /// Exception raised when the neither the host nor the http address is used
    /// to connect to the server
    /// </summary>
    public class ConnectionException : Exception
    {
        /// <summary>
        /// Initializes a ConnectionException instance ready to be used
        /// </summary>
        /// <param name="message">a custom exception message</param>
        public ConnectionException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a ConnectionException instance ready to be used
        /// </summary>
        /// <param name="message">a custom exception message</param>
        /// <param name="ex">an exception</param>
        public ConnectionException(string message, Exception ex)
            : base(message, ex)
        { }
    }

    /// <summary>
    /// Exception raised when the username or the password is wrong
    /// </summary>
    public class IdentificationException : Exception
    {
        /// <summary>
        /// Initializes an IdentificationException instance ready to be used
        /// </summary>
        /// <param name="message">a custom exception message</param>
        public IdentificationException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes an IdentificationException instance ready to be used
        /// </summary>
        /// <param name="message">a custom exception message</param>
        /// <param name="ex">an exception</param>
        public IdentificationException(string message, Exception ex)
            : base(message, ex)
        { }
    }

    /// <summary>
    /// Exception carrying a version related message, with an optional inner exception.
    /// </summary>
    public class VersionException : Exception
    {
        public VersionException(string message)
            : base(message)
        {
        }

        public VersionException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }   
}
