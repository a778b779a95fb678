/*
 * Stores the serial device choice and link settings, identity bytes, version arrays and link
 * counters, plus short-valued tables of Property, RadioProperty and SensorErrorInfo objects along
 * with flight and raw sensor data objects. The constructor builds every table once, with the sizes
 * and indexes fixed there. Callers pass whole short arrays to the SetAll methods, which check the
 * length, or single values to the Set methods, and read them back through the Get methods. Clear
 * resets the data objects in place without replacing them. The setters of the values shown in a
 * view raise PropertyChanged so that bound controls refresh.
 */
using Norremex.Communication;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace Norremex.Jupiter.JH2.Struct
{
    /// <summary>
    /// Acts both as a data-binding source, through INotifyPropertyChanged, and as the store for all
    /// tables; the tables are created in the constructor and only their contents change afterwards.
    /// </summary>
    public class Informations:INotifyPropertyChanged
    {

        /// <summary>
        /// Raised by the setters of SerialDevices, SelectedSerialDevice, AutoConnect, MacAddress,
        /// SerialNumber, FwVersion and PitchAdj, with the property name passed as a string literal.
        /// Renaming one of these properties means changing that string too, or bound views stop
        /// updating. SwVersion, Page, SourceID and the link counters raise nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts as an empty list, so readers get null only if a caller assigns null. Adding items
        /// to or removing them from the list raises no event; only assigning a new list through the
        /// setter does.
        /// </summary>
        private List<SerialDevice> serialDevices = new List<SerialDevice>();
        /// <summary>
        /// The setters in this class do not compare the new value with the old one, so assigning
        /// the same reference again still raises PropertyChanged.
        /// </summary>
        public List<SerialDevice> SerialDevices
        {
            set
            {
                serialDevices = value;
                // PropertyChanged is null while no handler is attached, and the check keeps the
                // invocation from throwing NullReferenceException.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SerialDevices"));
            }
            get
            {
                return serialDevices;
            }
        }
       
        /// <summary>
        /// Null until a caller sets it; nothing in this class checks that the value is one of the
        /// items in SerialDevices.
        /// </summary>
        private SerialDevice selectedSerialDevice;
        public SerialDevice SelectedSerialDevice
        {
            set
            {
                selectedSerialDevice = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedSerialDevice"));
            }
            get
            {
                return selectedSerialDevice;
            }
        }
        /// <summary>
        /// Defaults to true on every new instance; the setter accepts either value and raises
        /// PropertyChanged.
        /// </summary>
        private bool autoConnect = true;

        public bool AutoConnect
        {
            get { return autoConnect; }
            set
            {
                autoConnect = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("AutoConnect"));
            }
        }

        /// <summary>
        /// Holds a single hardware ID string. The getter returns this same array, so a caller that
        /// writes into it changes it for every later reader.
        /// </summary>
        private string[] usbID = new string[] { "USB\\VID_2A74&PID_47FF" };


        public string[] UsbID
        {
            get { return usbID; }
        }
        /// <summary>
        /// Header and Checksum are readonly fields that the constructor does not assign, so they
        /// keep these initial bytes for the life of the object.
        /// </summary>
        public readonly byte Header = 0x3F;
        public readonly byte Checksum = 0x47;
        /// <summary>
        /// DeviceID has only a getter and no other member writes deviceID, so it keeps this initial
        /// value.
        /// </summary>
        private byte deviceID = 0x80;

        public byte DeviceID
        {
            get { return deviceID; }
        }

        /// <summary>
        /// Six zero bytes until the setter replaces the array. The setter keeps any array it
        /// receives without checking the length, and writing into the returned array raises no
        /// PropertyChanged.
        /// </summary>
        private byte[] macAddress = new byte[6];

        public byte[] MacAddress
        {
            get { return macAddress; }
            set
            {
                macAddress = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("MacAddress"));
            }
        }
        /// <summary>
        /// Twelve zero bytes until replaced. Like MacAddress, the setter takes any array as it is,
        /// and changes made inside the array raise no event.
        /// </summary>
        private byte[] serialNumber = new byte[12];

        public byte[] SerialNumber
        {
            get { return serialNumber; }
            set
            {
                serialNumber = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SerialNumber"));
            }
        }
        private int[] _SwVersion = new int[] { 1, 3, 117 };

        /// <summary>
        /// Starts as a fixed three-element array. Unlike FwVersion, its setter raises no
        /// PropertyChanged, so a view bound to it does not refresh when the array is assigned.
        /// </summary>
        public int[] SwVersion
        {
            get { return _SwVersion; }
            set { _SwVersion = value; }
        }

        /// <summary>
        /// Three zeros until a caller assigns a new array through the setter.
        /// </summary>
        private int[] _FwVersion = new int[3];

        public int[] FwVersion
        {
            get { return _FwVersion; }
            set
            {
                _FwVersion = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("FwVersion"));
            }
        }
        /// <summary>
        /// A public field, not a property, so it can be changed freely and raises no event.
        /// </summary>
        public byte SourceID = 0x01;

        /// <summary>
        /// Link counters that Communicator.CMD keeps: the time of the last good reply, the bytes
        /// read, the good and bad replies, and the commands sent again after a failed try.
        /// </summary>
        public System.DateTime Timecode { get; set; }
        public long ReceiveBytes { get; set; }
        public long GoodPacketCount { get; set; }
        public long BadPacketCount { get; set; }
        public long OverWritePacketCount { get; set; }
        /// <summary>
        /// Starts at 2. The setter takes any byte without a range check and raises PropertyChanged.
        /// </summary>
        private byte _PitchAdj = 2;

        public byte PitchAdj
        {
            get { return _PitchAdj; }
            set { _PitchAdj = value;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("PitchAdj"));
            }
        }

        /// <summary>
        /// A plain public field with no change notification; no member of this class reads or
        /// writes it.
        /// </summary>
        public byte Page;

        /// <summary>
        /// Built once in the constructor and exposed only through a getter, although callers can
        /// still change the dictionary's contents.
        /// </summary>
        private Dictionary<string, ParamType> paramTypeMap;
        public Dictionary<string, ParamType> ParamTypeMap
        {
            get { return paramTypeMap; } 
        }

        /// <summary>
        /// Three table sizes indexed by (int)ParamType and set in the constructor.
        /// GetAllParamDataValue and SetAllParamDataValue use them for the length of the array they
        /// return or demand.
        /// </summary>
        private int[] paramLength;


        public int[] ParamLength
        {
            get { return paramLength; }
        }

        /// <summary>
        /// One Property table per ParamType, indexed by (int)ParamType and then by the parameter's
        /// enum value. A slot the constructor never fills stays null; the bulk methods skip such
        /// slots or read them as 0, but the single-value methods do not.
        /// </summary>
        private readonly Property[][] paramData;
        private readonly RadioProperty[] radios;
        private readonly RadioProperty[] radioCalibrates;
        private readonly SensorErrorInfo[] sensorErrorInfo;
        private readonly FlightInfo flightInfo;
        private readonly SensorRawData sensorRawData;
        /// <summary>
        /// Maps a channel index from 0 to 18 to the Radio value read at that index; it is filled
        /// once in the constructor.
        /// </summary>
        private Radio[] radioMapping;

        /// <summary>
        /// Fixed at 25. It sets the size of the radios array and is the exact length
        /// SetAllRadioValue requires.
        /// </summary>
        public int RadioLength
        {
            get { return 25; }
        }
        /// <summary>
        /// Fixed at 8. It sets the size of radioCalibrates and is the exact length
        /// SetAllCalibrateValue requires.
        /// </summary>
        public int RadioCalibrateLength
        {
            get { return 8; }
        }
        /// <summary>
        /// Read from the array rather than from a constant, so it works only after sensorErrorInfo
        /// has been created; before that assignment it throws NullReferenceException.
        /// </summary>
        public int SensorErrorInfoLength
        {
            get { return sensorErrorInfo.Length; }
        }
        /// <summary>
        /// The field is readonly and Clear resets the object in place, so a reference taken from
        /// this getter stays the live object.
        /// </summary>
        public FlightInfo FlightInfo
        {
            get { return flightInfo; }
        }
        public SensorRawData SensorRawData
        {
            get { return sensorRawData; }
        }
        /// <summary>
        /// Returns the internal array itself, so a caller that writes into it changes the mapping
        /// for everyone.
        /// </summary>
        public Radio[] RadioMapping
        {
            get { return radioMapping; }
        }
        /// <summary>
        /// Builds everything in a fixed order: the name map, the table sizes, the three parameter
        /// tables, the radio and calibration tables, the sensor error slots, the flight and raw
        /// data objects, then the channel map. Every indexed write must stay inside its array, so a
        /// row whose enum value reaches the array's size makes construction throw
        /// IndexOutOfRangeException.
        /// </summary>
        public Informations()
        {
            paramTypeMap = new Dictionary<string, ParamType>();
            // Every member name of the three parameter enums is mapped to the table that holds it.
            // The single-value methods that take an APSetup find their table through this name,
            // not through the enum type. A name that two tables share maps to the later table.
            foreach (string par in System.Enum.GetNames(typeof(HeliParam)))
            {
                // The indexer is used instead of Add, so a name that is already present is
                // overwritten rather than throwing ArgumentException. Because APSetup is filled
                // last, every APSetup name ends up mapped to ParamType.APSetup.
                paramTypeMap[par] = ParamType.HeliParam;
            }
            foreach (string par in System.Enum.GetNames(typeof(HeliSetup)))
            {
                paramTypeMap[par] = ParamType.HeliSetup;
            }
            foreach (string par in System.Enum.GetNames(typeof(APSetup)))
            {
                paramTypeMap[par] = ParamType.APSetup;
            }
            // Sizes are read by (int)ParamType, so their order must follow the numeric values of
            // ParamType. Each size has to be larger than every enum value written into that table:
            // the HeliSetup rows carry the tags 0 to 43 and the APSetup rows 0 to 105, which fit
            // 44 and 106 slots, and HeliParam has 22 rows.
            paramLength = new int[3] { 106, 44, 22 };
            // The outer array holds three tables; each inner array is created just before its rows
            // are filled and takes its size from ParamLength.
            paramData = new Property[3][];
            // The NotUsed rows get Property(0, 0, 0, 1, 0) objects rather than null, so they still
            // take part in the bulk get, set and clear.
            paramData[(int)ParamType.HeliParam] = new Property[ParamLength[(int)ParamType.HeliParam]];
            paramData[(int)ParamType.HeliParam][(int)HeliParam.ServoElevatorP1] = new Property(50, 150, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.ServoElevatorP2] = new Property(50, 150, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.ServoAileronP1] = new Property(-100, 100, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.ServoAileronP2] = new Property(-100, 100, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.ServoRudderP1] = new Property(50, 150, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.ServoRudderP2] = new Property(50, 150, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.ServoThrottleP1] = new Property(25, 175, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.ServoThrottleP2] = new Property(50, 150, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.AttiPIDIlimRoll] = new Property(20, 300, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.AttiPIDIlimPitch] = new Property(20, 300, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.AttiPIDIlimYaw] = new Property(20, 300, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.AttiPIDIlimAlt] = new Property(20, 300, 100, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed0] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed1] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed2] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed3] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed4] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed5] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed6] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed7] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed8] = new Property(0, 0, 0, 1, 0);
            paramData[(int)ParamType.HeliParam][(int)HeliParam.NotUsed9] = new Property(0, 0, 0, 1, 0);
            // The trailing numbers on these rows are only comments. The slot each row fills is the
            // numeric value of its HeliSetup member, so a change to that enum moves rows without
            // any change here.
            paramData[(int)ParamType.HeliSetup] = new Property[ParamLength[(int)ParamType.HeliSetup]];
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ConnectedServoCounts] = new Property(0, 3, 1, 1, 0);//0
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.AttiPIDShowExpert] = new Property(-1, 1, 1, 1, 0);//1
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.HeliTestMode] = new Property(-1, 1, 1, 1, 0);//2
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.DisableBattCapabilityCheck] = new Property(-1, 1, 1, 1, 0);//3
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.DisableGyroSelfLearning] = new Property(-1, 1, 1, 1, 0);//4
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.StabilizationMode] = new Property(0, 4, 0, 1, 0);//5
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.HeliSwashAngle] = new Property(-1, 1, 1, 1, 0);//6
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.DemoGyroDegree] = new Property(-500, 500, 0, 5, 0);//7
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.DemoMotorGain] = new Property(-500, 500, 0, 5, 0);//8
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.DemoThrPreFF] = new Property(-500, 500, 0, 5, 0);//9
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.DemoThrFF] = new Property(-1000, 1000, 0, 10, 0);//10
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.DemoThrGTD] = new Property(-1000, 1000, 0, 10, 0);//11
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.DemoThrLRN] = new Property(-1000, 1000, 0, 10, 0);//12
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.RotorDirMainSign] = new Property(60, 140, 100, 1, 0);//13
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.RotorDirTailSign] = new Property(50, 150, 100, 1, 0);//14
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.RotorDirXStd] = new Property(50, 150, 100, -1, 0);//15
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.RotorMngDistReduceCCPM] = new Property(-100, 100, 0, 1, 0);//16
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.RotorDirMainAngle] = new Property(-100, 100, 0, 1, 0);//17
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.RotorDirTailAngle] = new Property(-100, 100, 0, 1, 0);//18
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.RotorDirXAngle] = new Property(-100, 100, 0, 1, 0);//19
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.GeneralGyroGain] = new Property(0, 1, 0, 1, 0);//20
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.HoverLimiterLimitValue] = new Property(-1, 1, 1, 1, 0);//21
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.StabilizationGain] = new Property(-50, 50, 0, 1, 0);//22
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.GTDInitLearning] = new Property(40, 140, 80, 1, 0);//23
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.MaxCimDivisionValue] = new Property(40, 140, 80, 1, 0);//24
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.TotalFlightTime] = new Property(0, 1, 0, 1, 0);//25
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ServoElevatorP1] = new Property(2, 30, 10, 1, 0);//26
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ServoElevatorP2] = new Property(-6000, 6000, -3200, 32, 0);//27
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ServoAileronP1] = new Property(-6000, 6000, 3200, 32, 0);//28
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ServoAileronP2] = new Property(1, 20, 8, 1, 0);//29
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ServoRudderP1] = new Property(0, 1, 1, 1, 0);//30
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ServoRudderP2] = new Property(-2000, 2000, 0, 1, 0);//31
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ServoThrottleP1] = new Property(-60, 60, 30, 10, 0);//32
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.ServoThrottleP2] = new Property(-60, 60, 30, 10, 0);//33
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.AttiPIDIlimRoll] = new Property(0, 0, 0, 1, 0);//34
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.AttiPIDIlimPitch] = new Property(0, 0, 0, 1, 0);//35
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.AttiPIDIlimYaw] = new Property(0, 0, 0, 1, 0);//36
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.AttiPIDIlimAlt] = new Property(0, 0, 0, 1, 0);//37
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.NotUsed0] = new Property(0, 0, 0, 1, 0);//38
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.NotUsed1] = new Property(0, 0, 0, 1, 0);//39
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.NotUsed2] = new Property(0, 0, 0, 1, 0);//40
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.NotUsed3] = new Property(0, 0, 0, 1, 0);//41
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.NotUsed4] = new Property(0, 0, 0, 1, 0);//42
            paramData[(int)ParamType.HeliSetup][(int)HeliSetup.NotUsed5] = new Property(0, 0, 0, 1, 0);//43
            // Rows whose names also appear in the other tables, such as NotUsed0 to NotUsed3, are
            // separate Property objects that are reached only through ParamType.APSetup.
            paramData[(int)ParamType.APSetup] = new Property[ParamLength[(int)ParamType.APSetup]];
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemTablet] = new Property(0, 8, 0, 1, 0);//0
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemAutoLand] = new Property(-1, 1, 1, 1, 0);//1
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemPpmLo] = new Property(9000, 21000, 10900, 1, 0);//2
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemPpmHi] = new Property(9000, 21000, 19100, 1, 0);//3
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemSbusValid] = new Property(-1, 1, 1, 1, 0);//4
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemSbusLo] = new Property(9000, 21000, 10900, 1, 0);//5
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemSbusHi] = new Property(9000, 21000, 19100, 1, 0);//6
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemUartValid] = new Property(-1, 1, 1, 1, 0);//7
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemUartLo] = new Property(9000, 21000, 10900, 1, 0);//8
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemUartHi] = new Property(9000, 21000, 19100, 1, 0);//9
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemChEach7] = new Property(-1, 1, 1, 1, 0);//10
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemChEachLo] = new Property(9000, 21000, 10900, 1, 0);//11
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemChEachHi] = new Property(9000, 21000, 19100, 1, 0);//12
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev0] = new Property(7, 18, 9, 1, 0);//13
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev1] = new Property(-1, 1, 1, 1, 0);//14
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev2] = new Property(0, 18, 10, 1, 0);//15
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev3] = new Property(-1, 1, 1, 1, 0);//16
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev4] = new Property(0, 18, 8, 1, 0);//17
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev5] = new Property(-1, 1, 1, 1, 0);//18
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev6] = new Property(0, 18, 11, 1, 0);//19
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev7] = new Property(-1, 1, 1, 1, 0);//20
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev8] = new Property(0, 18, 7, 1, 0);//21
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev9] = new Property(-1, 1, 1, 1, 0);//22
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev10] = new Property(0, 18, 0, 1, 0);//23
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev11] = new Property(-1, 1, 1, 1, 0);//24
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev12] = new Property(0, 18, 0, 1, 0);//25
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev13] = new Property(-1, 1, 1, 1, 0);//26
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev14] = new Property(0, 18, 0, 1, 0);//27
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRev15] = new Property(-1, 1, 1, 1, 0);//28
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach0] = new Property(0, 18, 0, 1, 0);//29
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach1] = new Property(-1, 1, 1, 1, 0);//30
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach2] = new Property(0, 18, 0, 1, 0);//31
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach3] = new Property(-1, 1, 1, 1, 0);//32
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach4] = new Property(0, 18, 0, 1, 0);//33
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach5] = new Property(-1, 1, 1, 1, 0);//34
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach6] = new Property(0, 18, 0, 1, 0);//35
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach7] = new Property(0, 18, 0, 1, 0);//36
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach8] = new Property(0, 18, 0, 1, 0);//37
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach9] = new Property(0, 18, 0, 1, 0);//38
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach10] = new Property(5, 18, 0, 1, 0);//39
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach11] = new Property(0, 18, 0, 1, 0);//40
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach12] = new Property(0, 18, 0, 1, 0);//41
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach13] = new Property(0, 18, 0, 1, 0);//42
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach14] = new Property(0, 1, 0, 1, 0);//43
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemServoRevEach15] = new Property(10, 50, 10, 1, 0);//44
            paramData[(int)ParamType.APSetup][(int)APSetup.SystemRudderGain] = new Property(1, 2, 1, 1, 0);//45
            paramData[(int)ParamType.APSetup][(int)APSetup.HelicopterType] = new Property(0, 3, 1, 1, 0);//46
            paramData[(int)ParamType.APSetup][(int)APSetup.HelicopterDCPM] = new Property(0, 3, 2, 1, 0);//47
            paramData[(int)ParamType.APSetup][(int)APSetup.HelicopterPMRC] = new Property(-600, 600, 0, 1, 0);//48
            paramData[(int)ParamType.APSetup][(int)APSetup.HelicopterMixer0] = new Property(-600, 600, 0, 1, 0);//49
            paramData[(int)ParamType.APSetup][(int)APSetup.HelicopterMixer1] = new Property(-600, 600, -55, 1, 0);//50
            paramData[(int)ParamType.APSetup][(int)APSetup.HelicopterMixer2] = new Property(-180, 180, 0, 1, 0);//51
            paramData[(int)ParamType.APSetup][(int)APSetup.HelicopterMixerCh1] = new Property(3, 6, 6, 1, 0);//52
            paramData[(int)ParamType.APSetup][(int)APSetup.SuperPhaseStretchGain] = new Property(-500, 500, 0, 100, 0);//53
            paramData[(int)ParamType.APSetup][(int)APSetup.SuperphaserQuick] = new Property(0, 1, 0, 1, 0);//54
            paramData[(int)ParamType.APSetup][(int)APSetup.DuplicateAutorotation] = new Property(340, 370, 364, 100, 0);//55
            paramData[(int)ParamType.APSetup][(int)APSetup.DuplicateHeadlock] = new Property(0, 1, 0, 1, 0);//56
            paramData[(int)ParamType.APSetup][(int)APSetup.DuplicateSlowdown] = new Property(340, 370, 360, 100, 0);//57
            paramData[(int)ParamType.APSetup][(int)APSetup.DuplicateGrayScale] = new Property(0, 1, 1, 1, 0);//58
            paramData[(int)ParamType.APSetup][(int)APSetup.QuadLayoutQuad] = new Property(0, 1, 1, 1, 0);//59
            paramData[(int)ParamType.APSetup][(int)APSetup.QuadLayoutRotate45] = new Property(50, 700, 100, 1, 0);//60
            paramData[(int)ParamType.APSetup][(int)APSetup.QuadLayoutAutol] = new Property(0, 4, 4, 1, 0);//61
            paramData[(int)ParamType.APSetup][(int)APSetup.QuadLayoutYawReserve] = new Property(11000, 19000, 16500, 10, 0);//62
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorReverse] = new Property(11000, 19000, 11000, 10, 0);//63
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorCenter] = new Property(10, 30, 30, 1, 0);//64
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorRpm] = new Property(0, 2, 1, 1, 0);//65
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorDsRate] = new Property(0, 1, 1, 1, 0);//66
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorSwhType] = new Property(0, 1, 0, 1, 0);//67
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorResolution] = new Property(0, 2, 0, 1, 0);//68
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorControl] = new Property(0, 1, 1, 1, 0);//69
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorLinkDir] = new Property(-50, 50, 15, 10, 0);//70
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorLinkRatio] = new Property(10, 300, 50, 10, 0);//71
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorMixPow] = new Property(10, 300, 30, 10, 0);//72
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorOption] = new Property(40, 120, 60, 1, 0);//73
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorGain] = new Property(0, 1, 0, 1, 0);//74
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorMethod] = new Property(0, 1, 0, 1, 0);//75
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorLimit] = new Property(0, 120, 30, 1, 0);//76
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorVariable] = new Property(0, 1, 0, 1, 0);//77
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorLevel] = new Property(0, 120, 60, 1, 0);//78
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorStop] = new Property(0, 1, 0, 1, 0);//79
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorContour] = new Property(100, 10000, 100, 1, 0);//80
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorFF] = new Property(0, 1, 0, 1, 0);//81
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorAutolink] = new Property(0, 120, 2, 1, 0);//82
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorJump] = new Property(0, 1, 0, 1, 0);//83
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorIpower] = new Property(0, 1, 0, 1, 0);//84
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorGear] = new Property(0, 1, 0, 1, 0);//85
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorFeedback] = new Property(0, 1, 0, 1, 0);//86
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorStoperr] = new Property(0, 1, 0, 1, 0);//87
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorCollective] = new Property(0, 1, 0, 1, 0);//88
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorPipUsed] = new Property(0, 1, 0, 1, 0);//89
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorPipSpeed] = new Property(0, 1, 1, 1, 0);//90
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorPipDir] = new Property(0, 1, 0, 1, 0);//91
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorPip] = new Property(0, 1, 1, 1, 0);//92
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorPipSet] = new Property(0, 300, 80, 10, 0);//93
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorCorrection] = new Property(0, 100, 0, 100, 0);//94
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoElevatorStartPos] = new Property(0, 300, 80, 10, 0);//95
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoSyncMode] = new Property(0, 1, 0, 1, 0);//96
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoSyncQuad] = new Property(0, 1, 0, 1, 0);//97
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoSyncReverse] = new Property(10000, 20000, 19000, 10, 0);//98
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoSyncCenter] = new Property(10000, 20000, 11000, 10, 0);//99
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoSyncRate] = new Property(0, 5000, 300, 1, 0);//100
            paramData[(int)ParamType.APSetup][(int)APSetup.ServoSyncTolerance] = new Property(0, 5000, 100, 1, 0);//101
            paramData[(int)ParamType.APSetup][(int)APSetup.NotUsed0] = new Property(0, 0, 0, 1, 0);//102
            paramData[(int)ParamType.APSetup][(int)APSetup.NotUsed1] = new Property(0, 0, 0, 1, 0);//103
            paramData[(int)ParamType.APSetup][(int)APSetup.NotUsed2] = new Property(0, 0, 0, 1, 0);//104
            paramData[(int)ParamType.APSetup][(int)APSetup.NotUsed3] = new Property(0, 0, 0, 1, 0);//105
            #region radios
            // Sized by RadioLength, so the Radio values used below must lie between 0 and 24.
            radios = new RadioProperty[RadioLength];
            // RadioMapping[0] is Radio.None (no channel): a neutral slot, so a channel box set to
            // none still finds a radio.
            radios[(int)Radio.None] = new RadioProperty(0, 0, 0, 1, 0);
            radios[(int)Radio.Aileron] = new RadioProperty(-400, 400, -400, 4, 0);
            radios[(int)Radio.Elevator] = new RadioProperty(-400, 400, 0, 4, 0);
            // Throttle passes -4 as its fourth argument while most channels use 4; Rudder uses 420
            // and 4.2 in place of 400 and 4.
            radios[(int)Radio.Throttle] = new RadioProperty(-400, 400, 0, -4, 0);
            radios[(int)Radio.Rudder] = new RadioProperty(-420, 420, 0, 4.2, 0);
            radios[(int)Radio.Gear] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.Pitch] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R7] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R8] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R9] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R10] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R11] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R12] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R13] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R14] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R15] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R16] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R17] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R18] = new RadioProperty(-400, 400, 0, 4, 0);
            radios[(int)Radio.R19] = new RadioProperty(0, 200, 0, 1, 0);
            radios[(int)Radio.R20] = new RadioProperty(0, 2600, 0, 100, 0);
            radios[(int)Radio.R21] = new RadioProperty(0, 4, 0, 1, 0);
            radios[(int)Radio.R22] = new RadioProperty(0, 11, 0, 1, 0);
            radios[(int)Radio.R23] = new RadioProperty(0, 255, 0, 1, 0);
            radios[(int)Radio.R24] = new RadioProperty(0, 1, 0, 1, 0);

            // Sized by RadioCalibrateLength, so the RadioCalibrate values used below must lie
            // between 0 and 7.
            radioCalibrates = new RadioProperty[RadioCalibrateLength];
            radioCalibrates[(int)RadioCalibrate.CalibrateAileron] = new RadioProperty(-400, 400, 0, 4, 0);
            radioCalibrates[(int)RadioCalibrate.CalibrateElevator] = new RadioProperty(-400, 400, 0, 4, 0);
            radioCalibrates[(int)RadioCalibrate.CalibrateThrottle] = new RadioProperty(-400, 400, 0, -4, 0);
            radioCalibrates[(int)RadioCalibrate.CalibrateRudder] = new RadioProperty(-400, 400, 0, -4, 0);
            radioCalibrates[(int)RadioCalibrate.CalibrateGear] = new RadioProperty(-400, 400, 0, 4, 0);
            radioCalibrates[(int)RadioCalibrate.CalibratePitch] = new RadioProperty(-400, 400, 0, 4, 0);
            radioCalibrates[(int)RadioCalibrate.CalibrateCh7] = new RadioProperty(-400, 400, 0, 4, 0);
            radioCalibrates[(int)RadioCalibrate.CalibrateCh8] = new RadioProperty(-400, 400, 0, 4, 0);

            // Must be assigned before the loop, because SensorErrorInfoLength reads the array's
            // length; the loop then fills all four slots, so none stays null.
            sensorErrorInfo = new SensorErrorInfo[4];
            for (int i = 0; i < SensorErrorInfoLength; i++)
            {
                sensorErrorInfo[i] = new SensorErrorInfo();
            }

            #endregion
            // flightInfo and sensorRawData are readonly and built once here; Clear resets them
            // rather than replacing them.
            flightInfo = new FlightInfo();
            sensorRawData = new SensorRawData();
            #region radioMapping
            // Holds 19 entries: index 0 is Radio.None, 1 to 6 are the named channels, and 7 to 18
            // are R7 to R18 in order, so for each k from 7 to 18 the entry at k is the R channel
            // with the same number. R19 to R24 have radio slots but no entry here.
            radioMapping = new Radio[19];
            radioMapping[0] = Radio.None;
            radioMapping[1] = Radio.Aileron;
            radioMapping[2] = Radio.Elevator;
            radioMapping[3] = Radio.Throttle;
            radioMapping[4] = Radio.Rudder;
            radioMapping[5] = Radio.Gear;
            radioMapping[6] = Radio.Pitch;
            radioMapping[7] = Radio.R7;
            radioMapping[8] = Radio.R8;
            radioMapping[9] = Radio.R9;
            radioMapping[10] = Radio.R10;
            radioMapping[11] = Radio.R11;
            radioMapping[12] = Radio.R12;
            radioMapping[13] = Radio.R13;
            radioMapping[14] = Radio.R14;
            radioMapping[15] = Radio.R15;
            radioMapping[16] = Radio.R16;
            radioMapping[17] = Radio.R17;
            radioMapping[18] = Radio.R18;
            #endregion
        }

        /// <summary>
        /// GetAllParameterValue
        /// </summary>
        public short[] GetAllParamDataValue(ParamType type)
        {
            // Returns a new array on each call, so the caller can change it without affecting the
            // Properties. Index i holds slot i's Value, and a null slot reads as 0; for a 44-slot
            // table the result always has 44 values.
            short[] values = new short[ParamLength[(int)type]];
            for (int i = 0; i < ParamLength[(int)type]; i++)
            {
                if (paramData[(int)type][i] == null)
                    values[i] = 0;
                else
                    values[i] = paramData[(int)type][i].Value;
            }
            return values;
        }
        /// <summary>
        /// 設置所有參數值。
        /// </summary>
        /// <param name="type">參數類型</param>
        /// <param name="values">參數矩陣</param>
        /// <returns>成功或失敗。</returns>
        public bool SetAllParamDataValue(ParamType type, short[] values)
        {
            // A length mismatch logs an error and returns false before any slot is written, so the
            // table is never half updated. A null values array throws NullReferenceException at
            // this check.
            if (values.Length != ParamLength[(int)type])
            {
                Log.ToConsole(LogMsgType.Error, "Norremex.Jupiter.JH2.Struct.Information.SetAllParameterValue：" + type + "資料長度錯誤。");
                return false;
            }
            // Copies by position: values[i] goes to slot i, and the input value for a null slot is
            // dropped. This method does no range check of its own; each value goes straight to the
            // Property's Value.
            for (int i = 0; i < ParamLength[(int)type]; i++)
            {
                if (paramData[(int)type][i] != null)
                    paramData[(int)type][i].Value = values[i];
            }
            return true;
        }

        /// <summary>
        /// 取的某個參數的屬性。
        /// </summary>
        public Property GetParamDataProperty(APSetup set)
        {
            // For every defined APSetup member the lookup yields ParamType.APSetup, and the cast
            // to Param keeps the numeric value, which then indexes that table. An undefined value
            // turns into a digit string through ToString, which is not a key, so the lookup throws
            // KeyNotFoundException.
            ParamType type = ParamTypeMap[set.ToString()];
            return GetParamDataProperty(type, (Param)set);
        }

        /// <summary>
        /// Returns the stored Property itself, so changes made through it show up in the table. A
        /// slot never filled returns null, and an index past the table's size throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Property GetParamDataProperty(ParamType type, Param set)
        {
            return paramData[(int)type][(int)set];
        }
        /// <summary>
        /// 取的某個參數的值。
        /// </summary>
        public short GetParamDataValue(APSetup set)
        {
            // Resolves the table the same way as GetParamDataProperty(APSetup) and then reads
            // Value.
            ParamType type = ParamTypeMap[set.ToString()];
            return GetParamDataValue(type, (Param)set);
        }
        /// <summary>
        /// 取的某個參數的值。
        /// </summary>
        public short GetParamDataValue(ParamType type, Param set)
        {
            // Unlike GetAllParamDataValue this has no null guard, so a slot never filled throws
            // NullReferenceException instead of reading as 0.
            return paramData[(int)type][(int)set].Value;
        }
        /// <summary>
        /// 設置某個參數的值。
        /// </summary>
        public void SetParamDataValue(APSetup set, short value)
        {
            // The name lookup selects the APSetup table for any defined member. The value is
            // passed on with no range check in this method.
            ParamType type = ParamTypeMap[set.ToString()];
            SetParamDataValue(type, (Param)set, value);
        }
        /// <summary>
        /// 設置某個參數的值。
        /// </summary>
        public void SetParamDataValue(ParamType type, Param set, short value)
        {
            // Writes a single slot. A null slot throws NullReferenceException, whereas
            // SetAllParamDataValue skips it.
            paramData[(int)type][(int)set].Value = value;
        }
        /// <summary>
        /// The Radio value indexes radios directly and must lie between 0 and 24.
        /// </summary>
        public short GetRadioValue(Radio radio)
        {
            return radios[(int)radio].Value;
        }
        public bool SetAllRadioValue(short[] values)
        {
            // Requires exactly 25 values, one for each radio slot in order. A wrong length logs an
            // error and returns false with nothing written.
            if (values.Length != RadioLength)
            {
                Log.ToConsole(LogMsgType.Error, "Norremex.Jupiter.JH2.Struct.Information.SetAllRadioValue：資料長度錯誤。");
                return false;
            }
            // Copies by position into the existing RadioProperty objects; their Value setters
            // receive the numbers unchanged, and the objects are never replaced.
            for (int i = 0; i < RadioLength; i++)
            {
                if (radios[i] != null)
                    radios[i].Value = values[i];
            }
            // After a successful copy, the first eight values are written to the console log at
            // the Error level. The length check above guarantees 25 values, so this indexing stays
            // inside the array.
            Log.ToConsole(LogMsgType.Error, values[0] + " " + values[1] + " " + values[2] + " " + values[3] + " " + values[4] + " " + values[5] + " " + values[6] + " " + values[7]);
            return true;
        }
        /// <summary>
        /// Returns the stored object itself rather than a copy of its value.
        /// </summary>
        public RadioProperty GetRadioProperty(Radio radio)
        {
            return radios[(int)radio];
        }

        /// <summary>
        /// The RadioCalibrate value indexes radioCalibrates directly and must lie between 0 and 7.
        /// </summary>
        public short GetCalibrateValue(RadioCalibrate radioCalibrate)
        {
            return radioCalibrates[(int)radioCalibrate].Value;
        }
        public bool SetAllCalibrateValue(short[] values)
        {
            // Requires exactly eight values in RadioCalibrate order. A wrong length logs an error
            // and returns false with nothing written.
            if (values.Length != RadioCalibrateLength)
            {
                Log.ToConsole(LogMsgType.Error, "Norremex.Jupiter.JH2.Struct.Information.SetAllCalibrateValue：資料長度錯誤。");
                return false;
            }
            for (int i = 0; i < RadioCalibrateLength; i++)
            {
                if (radioCalibrates[i] != null)
                    radioCalibrates[i].Value = values[i];
            }
            // Logs six of the eight values just copied, at the Error level, after a successful
            // copy.
            Log.ToConsole(LogMsgType.Error, values[0] + " " + values[1] + " " + values[2] + " " + values[3] + " " + values[4] + " " + values[5]);
            return true;
        }
        /// <summary>
        /// Returns the stored calibration object; changes made through it are seen by
        /// GetCalibrateValue.
        /// </summary>
        public RadioProperty GetCalibrateValueProperty(RadioCalibrate radioCalibrate)
        {
            return radioCalibrates[(int)radioCalibrate];
        }

        /// <summary>
        /// idx must be 0 to 3, since the constructor makes four slots; any other value throws
        /// IndexOutOfRangeException.
        /// </summary>
        public SensorErrorInfo GetSensorErrorInfo(int idx)
        {
            return sensorErrorInfo[idx];
        }
        /// <summary>
        /// Each short is handed to the Parse method of its slot, which updates that SensorErrorInfo
        /// in place; the four objects themselves are never replaced.
        /// </summary>
        public bool SetAllSensorErrorInfo(short[] values)
        {
            // Needs exactly four values, one per slot. A wrong length logs an error and returns
            // false before any Parse call.
            if (values.Length != SensorErrorInfoLength)
            {
                Log.ToConsole(LogMsgType.Error, "Norremex.Tools.PerFlight.Struct.Information.SetAllSensorErrorInfo：資料長度錯誤。");
                return false;
            }
            for (int i = 0; i < SensorErrorInfoLength; i++)
            {
                if (sensorErrorInfo[i] != null)
                    sensorErrorInfo[i].Parse(values[i]);
            }
            // Logs all four raw values after parsing, at the Error level.
            Log.ToConsole(LogMsgType.Error, values[0] + " " + values[1] + " " + values[2] + " " + values[3]);
            return true;
        }
        /// <summary>
        /// 清除指定參數類型的資料。
        /// </summary>
        /// <param name="type">參數類型。</param>
        public void ClearParamDatas(ParamType type)
        {
            // Resets only the chosen table, skipping null slots; the radio, calibration, sensor
            // error, flight and raw data stay as they are.
            foreach (Property pro in paramData[(int)type])
            {
                if (pro != null)
                    pro.Clear();
            }
        }


        /// <summary>
        /// 清除所有資料。
        /// </summary>
        public void Clear()
        {
            // Clears every parameter table, then the radio and calibration values, the sensor
            // error slots, the flight data and the raw sensor data, all in place. The serial
            // device list, the selection, AutoConnect, the identity and version arrays, the link
            // counters, PitchAdj and Page are left untouched, and no PropertyChanged is raised.
            foreach (Property[] pros in paramData)
            {
                foreach (Property pro in pros)
                {
                    if (pro != null)
                        pro.Clear();
                }
            }

            foreach (RadioProperty pro in radios)
            {
                if (pro != null)
                    pro.Clear();
            }
            foreach (RadioProperty pro in radioCalibrates)
            {
                if (pro != null)
                    pro.Clear();
            }
            // This loop has no null check; the constructor fills all four slots, and no member of
            // the class sets a slot to null.
            foreach (SensorErrorInfo info in sensorErrorInfo)
            {
                info.Clear();
            }
            flightInfo.Clear();
            sensorRawData.Clear();

        }

        /// <summary>
        /// This is an overload, not an override of object.Equals, so collections that call
        /// object.Equals and the == operator keep their default behaviour. A null argument returns
        /// false.
        /// </summary>
        public bool Equals(Informations p)
        {
            if (p == null)
                return false;
            // Compares only the HeliParam values, position by position; HeliSetup, APSetup, the
            // radios and every other field are ignored. Both arrays come from GetAllParamDataValue
            // and have the same fixed length, so a single differing value, such as 100 against 101
            // in one slot, makes the result false.
            return GetAllParamDataValue(ParamType.HeliParam).SequenceEqual(p.GetAllParamDataValue(ParamType.HeliParam));
        }
    }
}
