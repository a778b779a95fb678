/*
 * Unit tests that build the device data types from fixed arrays and byte buffers and check the
 * values they return. Informations is tested for the length rules on its radio, calibration and
 * sensor-error arrays and for its channel mapping. SensorErrorInfo is tested for its bit flags,
 * and FlightInfo and SensorRawData for field offsets and scaling. Converter is tested for
 * byte-order round trips and SerialDevice for sorting and equality. Each test makes its own
 * objects, so none depends on another's state.
 */
using System;
using System.Linq;
using Norremex;
using Norremex.Communication;
using Norremex.Jupiter.JH2.Struct;
using Xunit;

namespace Configurator.Tests
{
    public class DeviceDataTests
    {
        [Fact]
        public void RadiosCalibrationAndSensorErrorsTakeOnlyTheirExactLength()
        {
            Informations info = new Informations();

            // One value short of RadioLength is refused, so the 25-value array below must be the
            // exact length.
            Assert.False(info.SetAllRadioValue(new short[info.RadioLength - 1]));
            short[] radios = Enumerable.Range(0, 25).Select(i => (short)(i * 10)).ToArray();
            Assert.True(info.SetAllRadioValue(radios));
            // The values are i * 10, so Throttle reading 30 sits at index 3, and ModeInfo reading
            // 220 sits at index 22.
            Assert.Equal(30, info.GetRadioValue(Radio.Throttle));
            Assert.Equal(220, info.GetRadioValue(Radio.ModeInfo));
            // Throttle shows reversed: raw 30 with zoom -4.
            Assert.Equal(-7.5, info.GetRadioProperty(Radio.Throttle).UIValue);
            // Raw 0 shows (0 - offset) / zoom too, and two radios compare by their raw values.
            Assert.Equal(-2.5, new RadioProperty(-400, 400, 0, 2, 5).UIValue);
            // Worked numbers for the lines above: (30 - 0) / -4 = -7.5 and (0 - 5) / 2 = -2.5. A
            // property built with raw 30 equals Throttle's, while Elevator holds another slot's
            // value and so differs.
            Assert.True(info.GetRadioProperty(Radio.Throttle).Equals(new RadioProperty(-400, 400, 30, -4, 0)));
            Assert.False(info.GetRadioProperty(Radio.Throttle).Equals(info.GetRadioProperty(Radio.Elevator)));

            // Calibration takes exactly eight values, so nine are refused.
            Assert.False(info.SetAllCalibrateValue(new short[9]));
            Assert.True(info.SetAllCalibrateValue(new short[] { 1, 2, 3, 4, 5, 6, 7, 8 }));
            // CalibratePitch reads 6, the sixth value given, so it sits at index 5.
            Assert.Equal(6, info.GetCalibrateValue(RadioCalibrate.CalibratePitch));

            Assert.False(info.SetAllSensorErrorInfo(new short[3]));
            // Each of the four words is read as its own SensorErrorInfo. Word 0 is all zero,
            // 0x0205 in word 1 sets IMU1, and 0x0800 in word 3 sets IMU3.
            Assert.True(info.SetAllSensorErrorInfo(new short[] { 0, 0x0205, 0x0080, 0x0800 }));
            Assert.False(info.GetSensorErrorInfo(0).MPUSeries);
            Assert.True(info.GetSensorErrorInfo(1).IMU1);
            Assert.True(info.GetSensorErrorInfo(3).IMU3);
        }

        [Fact]
        public void EveryChannelOfTheMappingHasARadioAndNoChannelReadsZero()
        {
            // Channel parameters default to 0, and the channel sliders read their radio's range.
            Informations info = new Informations();
            foreach (Radio radio in info.RadioMapping)
                Assert.NotNull(info.GetRadioProperty(radio));
            // Slot 0 maps to Radio.None, which must still return a property reading 0 rather than
            // null.
            Assert.Equal(Radio.None, info.RadioMapping[0]);
            Assert.Equal(0, info.GetRadioValue(Radio.None));
            Assert.Equal(0, info.GetRadioProperty(Radio.None).UIValue);
        }

        [Fact]
        public void SensorErrorFlagsFollowTheirBitsAndSkipBitSeven()
        {
            SensorErrorInfo s = new SensorErrorInfo();
            // 0x0205 sets bits 0, 2 and 9, which these three flags read, and the four flags
            // checked next must stay clear.
            s.Parse(0x0205);
            Assert.True(s.MPUSeries && s.MS5607 && s.IMU1);
            Assert.False(s.HMC5883L || s.Ublox || s.VersionError || s.IMU2);

            // Bit 7 on its own turns on none of the tested flags.
            s.Parse(0x0080);
            Assert.False(s.MPUSeries || s.Attitude || s.VersionError);
            // 0x0140 sets bits 6 and 8, which between them turn on Attitude and VersionError.
            s.Parse(0x0140);
            Assert.True(s.Attitude && s.VersionError);
        }

        [Fact]
        public void FlightInfoReadsItsFieldsInOrderAndScalesThem()
        {
            // Only some fields are filled, and every other byte stays zero; BitConverter writes
            // each value in the machine's byte order.
            byte[] data = new byte[FlightInfo.FieldSize];
            data[0] = 9;                                                    // satellites
            data[1] = 2;                                                    // 3D fix
            BitConverter.GetBytes((ushort)124).CopyTo(data, 2);             // 12.4 V
            BitConverter.GetBytes((short)-900).CopyTo(data, 6);             // psi -90 deg
            BitConverter.GetBytes(314159265).CopyTo(data, 12);              // latitude
            BitConverter.GetBytes((short)-15).CopyTo(data, 26);             // velZ
            data[30] = 0xF1;                                                // flight mode

            FlightInfo f = FlightInfo.Create(data);

            Assert.Equal(31, FlightInfo.FieldSize);
            Assert.Equal(9, f.SatNum);
            Assert.Equal(2, f.GPSFixState);
            // Voltage is the ushort at offset 2, in tenths, so 124 / 10 = 12.4. Psi and VelZ are
            // tenths too: -900 gives -90 and -15 gives -1.5.
            Assert.Equal(12.4, f.Voltage, 6);
            Assert.Equal(-90.0, f.Psi, 6);
            // Latitude is the int at offset 12, scaled by 1e-7, so 314159265 gives 31.4159265.
            Assert.Equal(31.4159265, f.Latitude, 6);
            Assert.Equal(-1.5, f.VelZ, 6);
            Assert.Equal(0xF1, f.FlightMode);

            // A reply that ends on a field boundary leaves the later fields as they were.
            Assert.True(f.parse(new byte[] { 3 }));
            Assert.Equal(3, f.SatNum);
            Assert.Equal(0xF1, f.FlightMode);
            // Three bytes end inside the two-byte voltage field, so the call must throw; ThrowsAny
            // also accepts exceptions derived from ArgumentException.
            Assert.ThrowsAny<ArgumentException>(() => f.parse(new byte[] { 1, 1, 7 }));
        }

        [Fact]
        public void SensorRawDataReadsShortsThenHeightsInHundredths()
        {
            byte[] data = new byte[SensorRawData.FieldSize];
            BitConverter.GetBytes((short)-512).CopyTo(data, 0);
            BitConverter.GetBytes((short)77).CopyTo(data, 16);
            // The int at offset 22 is the laser height in hundredths, so 1234 / 100 = 12.34.
            // AccelX is the short at 0 and MagnetZ the short at 16.
            BitConverter.GetBytes(1234).CopyTo(data, 22);

            SensorRawData s = SensorRawData.Create(data);

            Assert.Equal(30, SensorRawData.FieldSize);
            Assert.Equal(-512, s.AccelX);
            Assert.Equal(77, s.MagnetZ);
            Assert.Equal(12.34, s.LaserHeight, 6);
            // The GPS height bytes stay zero, so it reads 0.
            Assert.Equal(0, s.GPSHeight);
        }

        [Fact]
        public void ConverterKeepsTheMachineByteOrderAndDropsTrailingBytes()
        {
            // Of these five bytes, the trailing 0x01 can't fill a short or an int, so every
            // conversion drops it.
            byte[] bytes = { 0x34, 0x12, 0xFE, 0xFF, 0x01 };
            short[] shorts = Converter.ByteArrayToShortArray(bytes);
            Assert.Equal(new short[] { BitConverter.ToInt16(bytes, 0), BitConverter.ToInt16(bytes, 2) }, shorts);
            Assert.Equal(bytes.Take(4), Converter.ShortArrayToByteArray(shorts));

            Assert.Equal(new[] { BitConverter.ToInt32(bytes, 0) }, Converter.ByteArrayToIntArray(bytes));
            Assert.Equal(BitConverter.GetBytes(12.5f).Concat(BitConverter.GetBytes(-1f)), Converter.FloatArrayToByteArray(new[] { 12.5f, -1f }));
            // On little-endian machines 0x34, 0x12 reads as 0x1234; on other machines only the
            // BitConverter comparison above applies.
            if (BitConverter.IsLittleEndian)
                Assert.Equal(0x1234, shorts[0]);
        }

        [Fact]
        public void SerialDevicesSortNaturallyAndMatchByPortName()
        {
            SerialDevice[] devices =
            {
                new SerialDevice("COM10", "a"), new SerialDevice("COM2", "b"), new SerialDevice("COM1", "c"), new SerialDevice("COM01", "d")
            };
            // Port numbers compare as numbers, so COM10 comes after COM2. COM1 and COM01 share the
            // number 1, and the expected order puts COM1 first.
            Array.Sort(devices);
            Assert.Equal(new[] { "COM1", "COM01", "COM2", "COM10" }, devices.Select(d => d.PortName));

            // Equality goes by port name alone, since the descriptions differ here, and the name
            // match is case-sensitive.
            Assert.Equal(new SerialDevice("COM2", "other"), devices[2]);
            Assert.NotEqual(new SerialDevice("com2", "b"), devices[2]);
            // Comparing with anything but a SerialDevice throws.
            Assert.Throws<ArgumentException>(() => devices[0].CompareTo("COM1"));
        }
    }
}
