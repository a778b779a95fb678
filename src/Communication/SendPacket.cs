using System;

namespace Norremex.Communication
{
    /// <summary>
    /// 封裝送出訊息定義
    /// 
    /// Description:
    /// 定義訊息封裝內容
    /// 
    /// <blockquote>
    /// 1.完成 2009/9/9
    /// </blockquote>
    /// 
    /// See Also:
    /// @see Communicator
    /// </summary>
    class SendPacket
    {
        private readonly byte Header;
        private readonly byte Checksum;
        private readonly byte DeviceID;
        private byte[] packet;

        public byte[] Packet
        {
            get { return packet; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="packet">資料內容</param>
        public SendPacket(byte[] packet)
        {
            // The array is stored as it is, with no framing and no checksum added. The caller's
            // array is shared, not copied.
            this.packet = packet;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="command">命令</param>
        /// <param name="data">原始資料</param>
        public SendPacket(Command command, byte[] data) : this(command, data, 0, data.Length) { }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="command">命令</param>
        /// <param name="data">原始資料</param>
        /// <param name="offset">起始位置</param>
        /// <param name="count">數據長度不含封包標頭</param>
        /// <returns>封裝起來的資料</returns>
        public SendPacket(Command command, byte[] data, int offset, int count)
        {
            Header = Communicator.Header;
            Checksum = Communicator.Checksum;
            DeviceID = Communicator.DeviceID;

            // The layout is header, checksum, device ID, command, length low byte, length high
            // byte, then count data bytes. For example, count 300 gives 306 bytes with length
            // bytes 0x2C and 0x01. The length field holds only 16 bits.
            packet = new byte[count + 6];//(封包長度限制最大2^16 - 1)
            packet[0] = Header;
            // Communicator.Checksum is the starting seed that calChkSum XORs into, so the seed is
            // part of the final checksum.
            packet[1] = Checksum;
            packet[2] = DeviceID;
            packet[3] = (byte)command;
            packet[4] = (byte)(count % (256));
            packet[5] = (byte)(count / 256);
            Array.Copy(data, offset, packet, 6, count);

            // This must come after every byte is written. Any later change to the packet leaves
            // the checksum stale.
            calChkSum(packet);
        }

        /// <summary>
        /// 計算封包效驗
        /// 
        /// Description:
        /// 將整個封包做XOR運算，計算出封包的效驗值
        /// <blockquote>
        ///     1.封包除封包標頭與封包效驗外皆做XOR
        /// </blockquote>
        /// </summary>
        /// <param name="packet">來源封包</param>
        private static void calChkSum(byte[] packet)
        {
            // The loop starts at index 2 so it skips the header and the checksum byte itself.
            for (int i = 2; i < packet.Length; i++)
                packet[1] ^= packet[i];
        }

        /// <summary>
        /// 封包內容轉成字串
        /// </summary>
        /// <returns>封包字串格式</returns>
        public override string ToString()
        {
            string str = "";
            foreach (byte b in packet)
                str += string.Format("0x{0:X}", b) + " ";

            return str;
        }
    }
}
