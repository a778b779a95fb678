using System;
using System.Collections.Generic;

namespace Norremex.Communication
{
    /// <summary>
    /// A reply read byte by byte. It has SendPacket's layout: header, checksum, device ID,
    /// command, length low byte, length high byte, then the data. The checksum is
    /// Communicator.Checksum XORed with every byte from index 2 on.
    /// </summary>
    class ReturnPacket
    {
        private readonly Command command;
        private readonly List<byte> packet = new List<byte>();
        private byte[] data;

        public ReturnPacket(Command command)
        {
            this.command = command;
        }

        /// <summary>
        /// The data bytes; null until the whole reply has been added.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
        }

        /// <summary>
        /// Adds the next byte read. Returns true while the reply is incomplete. A wrong header,
        /// device ID, command echo or checksum throws PacketFormatException.
        /// </summary>
        public bool Add(byte b)
        {
            packet.Add(b);
            if (packet.Count == 1 && b != Communicator.Header)
                throw new PacketFormatException("Header 0x" + b.ToString("X") + " is not 0x" + Communicator.Header.ToString("X"));
            // Communicator.DeviceID is 0 while the device ID is still being asked.
            if (packet.Count == 3 && Communicator.DeviceID != 0 && b != Communicator.DeviceID)
                throw new PacketFormatException("Device ID 0x" + b.ToString("X") + " is not 0x" + Communicator.DeviceID.ToString("X"));
            if (packet.Count == 4 && b != (byte)command)
                throw new PacketFormatException("Command 0x" + b.ToString("X") + " is not " + command);
            if (packet.Count < 6 || packet.Count < 6 + packet[4] + packet[5] * 256)
                return true;

            byte checksum = Communicator.Checksum;
            for (int i = 2; i < packet.Count; i++)
                checksum ^= packet[i];
            if (checksum != packet[1])
                throw new PacketFormatException("Checksum 0x" + packet[1].ToString("X") + " is not 0x" + checksum.ToString("X"));
            data = packet.GetRange(6, packet.Count - 6).ToArray();
            return false;
        }

        public override string ToString()
        {
            string str = "";
            foreach (byte b in packet)
                str += string.Format("0x{0:X}", b) + " ";

            return str;
        }
    }
}
