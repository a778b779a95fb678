/*
 * Holds telemetry types that raise change notifications for data binding. FlightInfo decodes a
 * flat byte packet into private raw fields, walking them by reflection in the order of a private
 * enum, and exposes scaled read-only properties. After a full decode it notifies listeners with a
 * null property name. RadioProperty keeps a raw short with its default, its bounds and a
 * zoom/offset pair, and derives the displayed value and bounds from them. Both classes store their
 * listeners through a compare-and-swap loop instead of a lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Norremex.Jupiter.JH2.Struct {
    /// <summary>
    /// FlightInfo包含飞行过程中需要实时更新的数据
    /// </summary>
    public class FlightInfo : INotifyPropertyChanged {
        private PropertyChangedEventHandler observer;
        /// <summary>
        /// Adds a handler without a lock: Combine builds a new delegate list, and CompareExchange
        /// installs it only if observer still holds the list it was built from. If another thread
        /// changed observer in the meantime, the loop retries with the newer list, so a concurrent
        /// subscription is not overwritten.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add { 
                PropertyChangedEventHandler oldEvent, current = this.observer;
                do {
                    oldEvent = current;
                    PropertyChangedEventHandler newEvent = (PropertyChangedEventHandler)Delegate.Combine(oldEvent, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref observer, newEvent, oldEvent);
                } while (current != oldEvent);
            }
            // Same retry loop as add, using Delegate.Remove; removing a handler that is not
            // subscribed leaves the list unchanged.
            remove { 
                PropertyChangedEventHandler oldEvent, current = this.observer;
                do {
                    oldEvent = current;
                    PropertyChangedEventHandler newEvent = (PropertyChangedEventHandler)Delegate.Remove(oldEvent, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref observer, newEvent, oldEvent);
                } while (current != oldEvent);
            }
        }

        /// <summary>
        /// Defines the packet layout. Each name must match a private instance field exactly,
        /// because parse and the static constructor look up fields by these names. The member order
        /// is the byte order of the packet. A name with no matching field makes GetField return
        /// null, and the next member access then throws.
        /// </summary>
        private enum FieldOrder {
            satNum, gpsFixState, voltage, current, psi, theta, phi,
            latitude, longitude, distance, height, speed, velZ,
            flightTime, flightMode
        }

        private byte satNum;
        /// <summary>
        /// 搜星数量, 范围[0, 255]
        /// </summary>
        public byte SatNum {
            get { return satNum; }
        }

        byte gpsFixState;
        /// <summary>
        /// GPS定位状态
        /// <para>0 : 未定位</para>
        /// <para>1 : 二维定位</para>
        /// <para>2 : 三维定位</para>
        /// </summary>
        public byte GPSFixState {
            get { return gpsFixState; }
        }

        ushort voltage;
        /// <summary>
        /// 电压电流计读取的电压, 单位伏[V]
        /// </summary>
        public double Voltage {
            // The raw value is in tenths of a volt, so raw 125 reads as 12.5.
            get { return voltage * 0.1; }
        }

        ushort current;
        /// <summary>
        /// 电压电流计读取的电流, 单位安[A]
        /// </summary>
        public double Current {
            // Hundredths of an ampere, so raw 1500 reads as 15.0.
            get { return current * 0.01; }
        }

        short psi;
        /// <summary>
        /// 偏航角, 单位度[deg]
        /// </summary>
        public double Psi {
            // Signed tenths of a degree, as for Theta and Phi; raw -900 reads as -90.0.
            get { return psi * 0.1; }
        }

        short theta;
        /// <summary>
        /// 俯仰角, 单位度
        /// </summary>
        public double Theta {
            get { return theta * 0.1; }
        }

        short phi;
        /// <summary>
        /// 翻滚角, 单位度
        /// </summary>
        public double Phi {
            get { return phi * 0.1; }
        }

        int latitude;
        /// <summary>
        /// 纬度, 单位度[deg]
        /// </summary>
        public double Latitude {
            // Degrees times 10^7 in a signed 32-bit field; raw 305000000 reads as 30.5, as for
            // Longitude.
            get { return latitude * 0.0000001; }
        }

        int longitude;
        /// <summary>
        /// 经度, 单位度[deg]
        /// </summary>
        public double Longitude {
            get { return longitude * 0.0000001; }
        }

        ushort distance;
        /// <summary>
        /// 起飞点至飞机之间的地面距离, 单位米[m]
        /// </summary>
        public ushort Distance {
            get { return distance; }
        }

        short height;
        /// <summary>
        /// 高度
        /// </summary>
        public double Height {
            get { return height * 0.1; }
        }

        ushort speed;
        /// <summary>
        /// 飞行速度, 单位米每秒[m/s]
        /// </summary>
        public double Speed {
            get { return speed * 0.1; }
        }

        short velZ;
        /// <summary>
        /// Z轴速度, 正值表示下降, 负值表示上升,  单位米每秒[m/s]
        /// </summary>
        public double VelZ {
            get { return velZ * 0.1; }
        }

        ushort flightTime;
        /// <summary>
        /// 飞行时间, 单位秒[s]
        /// </summary>
        public ushort FlightTime {
            get { return flightTime; }
        }


        byte flightMode;
        /// <summary>
        /// 飞行模式
        /// <para>0x00 : 内外姿态同源;</para>
        /// <para>0x01 : 内外姿态同源, 大视角稳定姿态;</para>
        /// <para>0x02 : 内外姿态同源, 小视角稳定姿态;</para>
        /// <para>0x11 : 内外姿态非同源, 大视角稳定姿态;</para>
        /// <para>0x12 : 内外姿态非同源, 小视角稳定姿态;</para>
        /// <para>0xF0 : 地面测试模式, 电机暂停;</para>
        /// <para>0xF1 : 地面测试模式, 电机同步;</para>
        /// <para>0xF2 : 地面测试模式, 四轴正负100舵机;</para>
        /// </summary>
        public byte FlightMode {
            get { return flightMode; }
        }

        public static readonly int FieldSize;
        /// <summary>
        /// Adds up the marshalled size of each listed field's type. With the current types (three
        /// bytes, two ints and ten shorts or ushorts), this gives 3 + 8 + 20 = 31 bytes.
        /// </summary>
        static FlightInfo() {
            int size = 0;

            Type t = typeof(FlightInfo);
            foreach (FlightInfo.FieldOrder fo in Enum.GetValues(typeof(FlightInfo.FieldOrder))) {
                System.Reflection.FieldInfo fieldInfo = t.GetField(fo.ToString(), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Type fieldType = fieldInfo.FieldType;
                size += System.Runtime.InteropServices.Marshal.SizeOf(fieldType);
            }

            FieldSize = size;
        }

        /// <summary>
        /// Returns a new instance decoded from data, or null when parse meets a field type it
        /// cannot read.
        /// </summary>
        public static FlightInfo Create(byte[] data) {
            FlightInfo info = new FlightInfo();

            if (info.parse(data)) {
                return info;
            }

            return null;
        }

        /// <summary>
        /// Reads fields in FieldOrder order from the start of data using BitConverter, which
        /// follows the host's byte order, and advances pos by each field's size. Bytes past the
        /// last field are ignored.
        /// </summary>
        public bool parse(byte[] data) {
            int pos = 0;
            Type t = GetType();
            foreach (FlightInfo.FieldOrder fo in Enum.GetValues(typeof(FlightInfo.FieldOrder))) {
                System.Reflection.FieldInfo fieldInfo = t.GetField(fo.ToString(), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Type fieldType = fieldInfo.FieldType;
                // A buffer that ends exactly on a field boundary stops decoding with success.
                // Later fields keep their earlier values, and because this returns before the loop
                // ends, no change notification is raised. A buffer that ends partway through a
                // multi-byte field makes BitConverter throw instead.
                if (pos == data.Length) return true;
                if (fieldType.Equals(typeof(Int32))) {
                    fieldInfo.SetValue(this, BitConverter.ToInt32(data, pos));
                    pos += sizeof(Int32);
                } else if (fieldType.Equals(typeof(UInt32))) {
                    fieldInfo.SetValue(this, BitConverter.ToUInt32(data, pos));
                    pos += sizeof(UInt32);
                } else if (fieldType.Equals(typeof(Int16))) {
                    fieldInfo.SetValue(this, BitConverter.ToInt16(data, pos));
                    pos += sizeof(Int16);
                } else if (fieldType.Equals(typeof(UInt16))) {
                    fieldInfo.SetValue(this, BitConverter.ToUInt16(data, pos));
                    pos += sizeof(UInt16);
                } else if (fieldType.Equals(typeof(Byte))) {
                    fieldInfo.SetValue(this, data[pos]);
                    pos += 1;
                } else {
                    // Reached only for a listed field whose type is not one of the five handled
                    // above; fields already read keep their new values.
                    return false;
                }
            }

            // A null property name tells WPF bindings that any property may have changed, so one
            // event refreshes all the scaled properties.
            if (observer != null)
                observer(this, new PropertyChangedEventArgs(null));
            return true;
        }

        public void Clear() {
            // Decodes FieldSize zero bytes, which sets every field to zero. Because the buffer is
            // full length, it also raises the change notification.
            this.parse(new byte[FieldSize]);
        }

        public override string ToString() {
            return GetType().Name + '@' + 
                "SatNum " + SatNum + ", " +
                "GPSFixState " + GPSFixState + ", " +
                "Voltage " + Voltage + ", " + 
                "Current " + Current + ", " + 
                "Psi " + Psi + ", " +
                "Theta " + Theta + ", " +
                "Phi " + Phi + ", " +
                "Latitude " + Latitude + ", " +
                "Longitude " + Longitude + ", " + 
                "Distance " + Distance + ", " +
                "Height " + Height + ", " +
                "Speed " + Speed + ", " +
                "VelZ " + VelZ + ", " +
                "FlightTime " + FlightTime + ", " +
                "FlightMode " + FlightMode;
        }

    }

    /// <summary>
    /// Radio的属性, 包括一个数值和其合理范围[min, max]
    /// </summary>
    public class RadioProperty : INotifyPropertyChanged {
        private PropertyChangedEventHandler observer;
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                PropertyChangedEventHandler oldEvent, current = this.observer;
                do {
                    oldEvent = current;
                    PropertyChangedEventHandler newEvent = (PropertyChangedEventHandler)Delegate.Combine(oldEvent, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref observer, newEvent, oldEvent);
                } while (current != oldEvent);
            }
            remove {
                PropertyChangedEventHandler oldEvent, current = this.observer;
                do {
                    oldEvent = current;
                    PropertyChangedEventHandler newEvent = (PropertyChangedEventHandler)Delegate.Remove(oldEvent, value);
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref observer, newEvent, oldEvent);
                } while (current != oldEvent);
            }
        }
    
        /// <summary>
        /// Raw value as stored. minValue, maxValue and defaultValue are in the same raw units, and
        /// zoom and offset convert them for display.
        /// </summary>
        private short value;
        public readonly short defaultValue;
        public readonly short minValue;
        public readonly short maxValue;
        public readonly double zoom;
        public readonly double offset;
        /// <summary>
        /// Starts at defaultValue. The arguments are stored as given, without checking that
        /// minValue is at most maxValue or that zoom is nonzero.
        /// </summary>
        public RadioProperty(short minValue, short maxValue, short defaultValue, double zoom, double offset) {
            this.value = defaultValue;
            this.defaultValue = defaultValue;
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.zoom = zoom;
            this.offset = offset;
        }

        public short Value {
            get { 
                return value; 
            }
            // Stores the value without comparing it with minValue or maxValue. It notifies for
            // both Value and UIValue because UIValue is derived from it, and it notifies even when
            // the value is unchanged.
            set { 
                this.value = value;
                if (observer != null) {
                    observer(this, new PropertyChangedEventArgs("Value"));
                    observer(this, new PropertyChangedEventArgs("UIValue"));
                } 
            }
        }

        public double UIValue {
            get { 
                // With offset 5 and zoom 2, raw 0 shows -2.5 and raw 1 shows -2.0.
                return (value - offset) / zoom;
            }
        }

        /// <summary>
        /// A negative zoom reverses the mapping, so the raw bounds swap roles. With min 0, max 100,
        /// offset 0 and zoom -2, UIMaxValue is 0 and UIMinValue is -50. A zoom of 0 gives infinity
        /// or NaN, since this is double division.
        /// </summary>
        public double UIMaxValue {
            get { return ((zoom >= 0 ? maxValue : minValue) - offset) / zoom; }
        }

        public double UIMinValue {
            get { return ((zoom >= 0 ? minValue : maxValue) - offset) / zoom; }
        }

        public void Clear() {
            // Goes through the Value setter, so listeners are notified of the reset.
            Value = defaultValue;
        }

        /// <summary>
        /// An overload, not an override of object.Equals. It compares only the raw Value, ignoring
        /// bounds, zoom and offset, and returns false for null.
        /// </summary>
        public bool Equals(RadioProperty p) {
            if (p == null) return false;
            return this.Value.Equals(p.Value);
        }
    }
}
