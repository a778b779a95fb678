/*
 * Wraps a serial port name and its description so that devices can be listed, compared and sorted
 * as objects. Equality and hashing use only PortName. CompareTo orders names naturally, so that
 * COM2 sorts before COM10.
 */
using System;

namespace Norremex.Communication
{
/// <summary>
/// 此函式用於將裝置與其說明以物件方式傳遞
/// Major change:完成windows排序功能
/// </summary>
    public class SerialDevice : IComparable, IEquatable<SerialDevice>
    {
        // PortName屬性紀錄裝置名稱
        public string PortName{ get; set; }
        // Describe屬性紀錄裝置說明
        public string Describe{ get; set; }
            
        // 建構子
        public SerialDevice(string portName, string describe)
        {
            PortName = portName;
            Describe = describe;
        }

        // 此函式用於回傳物件字串型態
        public override string ToString()
        {
            return PortName + " : " + Describe;
        }

        public bool Equals(SerialDevice sd)
        {
            if (sd == null)
            {
                return false;
            }

            // This is an ordinal, case-sensitive compare of PortName only, so two entries for the
            // same port with different descriptions are equal.
            return this.PortName.Equals(sd.PortName);
        }

        public override bool Equals(object obj)
        {
            // A null or non-SerialDevice argument becomes null through "as" and yields false.
            return Equals(obj as SerialDevice);
        }

        public override int GetHashCode()
        {
            return this.PortName.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            // A null or foreign argument throws ArgumentException instead of being ordered.
            if (obj == null || !(obj is SerialDevice))
            {
                throw new ArgumentException();
            }

            string portAname = this.PortName;
            string portBname = ((SerialDevice)obj).PortName;

            char[] arrayA = portAname.ToCharArray();
            char[] arrayB = portBname.ToCharArray();

            int indexA = 0;
            int indexB = 0;

            while (indexA < arrayA.Length && indexB < arrayB.Length)
            {
                // When both sides are at a digit, the whole digit run on each side is read and
                // compared as an int. For "COM2" against "COM10", "COM" matches, then 2 < 10
                // returns -1. Equal runs such as "01" and "1" let the loop go on. A run too large
                // for int makes int.Parse throw OverflowException.
                if (Char.IsDigit(arrayA[indexA]) && Char.IsDigit(arrayB[indexB]))
                {
                    string strA = "";
                    string strB = "";

                    while (indexA < arrayA.Length && Char.IsDigit(arrayA[indexA]))
                    {
                        strA += arrayA[indexA];
                        indexA++;
                    }
                    while (indexB < arrayB.Length && Char.IsDigit(arrayB[indexB]))
                    {
                        strB += arrayB[indexB];
                        indexB++;
                    }

                    if (int.Parse(strA) > int.Parse(strB))
                    {
                        return 1;
                    }
                    else if (int.Parse(strA) < int.Parse(strB))
                    {
                        return -1;
                    }
                }
                else
                {
                    // Other characters compare by UTF-16 code, so case matters and 'Z' sorts
                    // before 'a'.
                    if (arrayA[indexA] > arrayB[indexB])
                    {
                        return 1;
                    }
                    else if (arrayA[indexA] < arrayB[indexB])
                    {
                        return -1;
                    }
                    else
                    {
                        indexA++;
                        indexB++;
                    }
                }
            }

            // With no difference found, the longer whole name sorts later. "COM01" against "COM1"
            // has equal runs 01 and 1, and its length of 5 against 4 gives 1.
            if (arrayA.Length == arrayB.Length)
            {
                return 0;
            }
            else if (arrayA.Length > arrayB.Length)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }
}
