/*
 * Defines the exception for packet format errors. The parameterless constructor supplies a fixed
 * default message, and the protected constructor lets the exception be rebuilt during
 * serialization.
 */
namespace Norremex.Communication {
    using System;
    using System.Runtime.Serialization;

    public class PacketFormatException : Exception {
        public PacketFormatException()
            : base("Packet IsNot Format.") {
        }

        public PacketFormatException(string message)
            : base(message) {
        }

        public PacketFormatException(string message, Exception inner)
            : base(message, inner) {
        }

        protected PacketFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
