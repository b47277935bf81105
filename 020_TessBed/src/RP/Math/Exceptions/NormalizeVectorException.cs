/*
 * A custom exception type with no state of its own. It is marked Serializable, and its four
 * constructors pass the empty, message, message-plus-inner and serialization forms straight to
 * Exception.
 */
using System;
using System.Runtime.Serialization;

namespace RP.Math.Exceptions
{
    [Serializable]
    public class NormalizeVectorException : Exception
    {
        public NormalizeVectorException()
        {
        }

        public NormalizeVectorException(string message)
            : base(message)
        {
        }

        public NormalizeVectorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected NormalizeVectorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
