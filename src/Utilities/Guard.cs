using System;

namespace MinoTia.Utilities
{
    /// <summary>
    /// Argument checks that throw with the caller's message.
    /// </summary>
    public class Guard
    {
        /// <summary>
        /// Throws ArgumentException with the message when the value is null or empty.
        /// </summary>
        public static void IsNullOrEmpty(string value, string message)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(message);
            }
        }
    }
}
