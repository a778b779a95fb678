/*
 * Decodes a fixed binary sensor record into nine 16-bit axis readings and three 32-bit heights by
 * reflection. The FieldOrder enum fixes both the byte order of the record and the private field
 * each value lands in. A static constructor sums those field sizes into FieldSize, which Clear
 * uses to parse a zero-filled buffer of exactly that length. Create wraps parse and returns null
 * when a field has an unsupported type, and a parse that reads every field notifies bindings that
 * all properties changed.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Norremex.Jupiter.JH2.Struct
{
	public class SensorRawData : INotifyPropertyChanged
	{
        /// <summary>
        /// Member names must match the private field names exactly, because GetField looks them up
        /// with order.ToString(); declaration order is the byte order in the record.
        /// </summary>
        private enum FieldOrder
        {
            accelX, accelY, accelZ,
            gyroX, gyroY, gyroZ, 
            magnetX, magnetY, magnetZ,
            baroHeight, laserHeight, gpsHeight
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private short accelX;
        public short AccelX { get { return accelX; } }
        private short accelY;
        public short AccelY { get { return accelY; } }
        private short accelZ;
        public short AccelZ { get { return accelZ; } }
        private short gyroX;
        public short GyroX { get { return gyroX; } }
        private short gyroY;
        public short GyroY { get { return gyroY; } }
        private short gyroZ;
        public short GyroZ { get { return gyroZ; } }
        private short magnetX;
        public short MagnetX { get { return magnetX; } }
        private short magnetY;
        public short MagnetY { get { return magnetY; } }
        private short magnetZ;
        public short MagnetZ { get { return magnetZ; } }

        /// <summary>
        /// Heights are stored as integers in hundredths: a raw 1234 reads as 12.34 through the
        /// double properties.
        /// </summary>
        private int baroHeight;
        public double BaroHeight { get { return baroHeight * 0.01; } }
        private int laserHeight;
        public double LaserHeight { get { return laserHeight * 0.01; } }
        private int gpsHeight;
        public double GPSHeight { get { return gpsHeight * 0.01; } }        

        public static readonly int FieldSize;

        /// <summary>
        /// With nine shorts and three ints this sums to 9 × 2 + 3 × 4 = 30 bytes.
        /// </summary>
        static SensorRawData()
        {
            int size = 0;
            Type t = typeof(SensorRawData);
            foreach (FieldOrder order in Enum.GetValues(typeof(FieldOrder)))
            {
                var info = t.GetField(order.ToString(), BindingFlags.Instance | BindingFlags.NonPublic);
                Type type = info.FieldType;
                size += Marshal.SizeOf(type);
            }
            FieldSize = size;
        }

        public static SensorRawData Create(byte[] data) 
        {
            var obj = new SensorRawData();
            if (obj.parse(data))
            {               
                return obj;
            }

            return null;
        }

        /// <summary>
        /// Reads fields in FieldOrder sequence with BitConverter, advancing index by each field's
        /// size.
        /// </summary>
        public bool parse(byte[] data)
        {
            int index = 0;
            Type t = this.GetType();
            foreach (FieldOrder order in Enum.GetValues(typeof(FieldOrder)))
            {
                var info = t.GetField(order.ToString(), BindingFlags.Instance | BindingFlags.NonPublic);
                Type type = info.FieldType;
                // Reaching the end of data exactly stops early with success. An empty array sets
                // nothing, and a 12-byte array fills only the six accel and gyro values, leaving
                // the rest as they were and raising no PropertyChanged.
                if (index == data.Length)
                    return true;
                if (type.Equals(typeof(int)))
                {
                    info.SetValue(this, BitConverter.ToInt32(data, index));
                    index += 4;
                }
                else if (type.Equals(typeof(uint)))
                {
                    info.SetValue(this, BitConverter.ToUInt32(data, index));
                    index += 4;
                }
                else if (type.Equals(typeof(short)))
                {
                    info.SetValue(this, BitConverter.ToInt16(data, index));
                    index += 2;
                }
                else if (type.Equals(typeof(ushort)))
                {
                    info.SetValue(this, BitConverter.ToUInt16(data, index));
                    index += 2;
                }
                else if (type.Equals(typeof(byte)))
                {
                    info.SetValue(this, data[index]);
                    index += 1;
                }
                else
                    return false;           
            }
            // Only a pass through all fields gets here, and bytes beyond the last field are
            // ignored; a null property name tells WPF bindings that every property may have
            // changed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(null));
            }
            return true;
        }
        
        /// <summary>
        /// Zeroes every field through parse, and because the buffer is exactly FieldSize long it
        /// also raises the change notification.
        /// </summary>
        public void Clear()
        {
            this.parse(new byte[FieldSize]);
        }

        public override string ToString()
        {
            return GetType().Name + '@'
                + "AccelX " + AccelX
                + ", AccelY " + AccelY
                + ", AccelZ " + AccelZ
                + ", GyroX " + GyroX
                + ", GyroY " + GyroY
                + ", GyroZ " + GyroZ
                + ", MagnetX " + MagnetX
                + ", MagnetY " + MagnetY
                + ", MagnetZ " + MagnetZ
                + ", BaroHeight " + BaroHeight
                + ", LaserHeight " + LaserHeight
                + ", GPSHeight " + GPSHeight;
        }
	}
}
