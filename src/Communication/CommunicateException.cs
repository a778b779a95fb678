/*
 * Defines the exception type for communication failures. The parameterless form carries a fixed
 * packet-format message. The other constructors pass a message, an inner exception or serialized
 * state to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Norremex.Communication
{
    public class CommunicateException : Exception
    {
        public CommunicateException()
            : base("Packet IsNot Format.")
        {
        }

        public CommunicateException(string message)
            : base(message)
        {
        }

        public CommunicateException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected CommunicateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
