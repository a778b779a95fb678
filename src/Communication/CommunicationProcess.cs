/*
 * Wraps a Communicator with one method per device request. Most methods build a payload, send it
 * through comm.CMD, check the reply's length and status byte, then return the decoded value or
 * store it in the shared Global.Informations store. A null reply from CMD is always a failure:
 * methods returning bool? keep it apart as null, while bool methods fold it into false.
 * Write-style commands expect a single reply byte, where 1 means accepted. Parameter updates read
 * their values from Global.Informations, so callers set values there before sending. Finally, or a
 * SendReset the device accepts, closes the communicator.
 */
namespace Norremex.Communication
{
    using BitConverter = System.BitConverter;
    using Norremex.Jupiter.JH2.Struct;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    internal class CommunicationProcess
    {
        /// <summary>
        /// Every request goes through this communicator. It is also closed by Finally and by an
        /// accepted SendReset.
        /// </summary>
        private Communicator comm;
        /// <summary>
        /// Optional parameterless callback, set only by the second constructor; it stays null when
        /// the first constructor is used.
        /// </summary>
        public DelegateDefine DelegateObj;
        private static string TAG = ("@" + MethodBase.GetCurrentMethod().DeclaringType.Name);

        public CommunicationProcess(Communicator comm)
        {
            this.comm = comm;
        }

        public CommunicationProcess(Communicator comm, DelegateDefine DelegateObj)
        {
            this.comm = comm;
            this.DelegateObj = DelegateObj;
        }

        public bool AskAllParamData(ParamType type)
        {
            // The table type is narrowed to a byte and widened to a 16-bit value, so the payload
            // is always two bytes in BitConverter's machine byte order.
            byte[] tData = comm.CMD(Command.AskParameters, BitConverter.GetBytes((short) (byte) type));
            if (tData == null)
            {
                return false;
            }
            short[] shortArray = Converter.ByteArrayToShortArray(tData);
            // The reply must decode to exactly as many values as ParamLength lists for this table.
            // The log line prints the byte count, not the value count.
            if (shortArray.Length != Global.Informations.ParamLength[(int) type])
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".AskAllParamData, Return Data Length Failed : " + tData.Length);
                return false;
            }
            // Only a reply of the full size reaches the store, so a wrong-sized reply leaves the
            // previous table as it was.
            return Global.Informations.SetAllParamDataValue(type, shortArray);
        }

        public BootState AskBootState()
        {
            byte[] tData = comm.CMD(Command.AskBootState, new byte[0]);
            // Any reply that is not exactly one byte maps to BootState.NULL, the same result as no
            // reply.
            if ((tData == null) || (tData.Length != 1))
            {
                return BootState.NULL;
            }
            return (BootState) tData[0];
        }

        public bool AskCalibrateValue()
        {
            byte[] buffer = comm.CMD(Command.AskCalibrate, new byte[0]);
            if (buffer == null)
            {
                return false;
            }
            short[] shortArray = Converter.ByteArrayToShortArray(buffer);
            if (shortArray.Length != Global.Informations.RadioCalibrateLength)
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".AskCalibrateValue, Return Data Length Failed : " + buffer.Length);
                return false;
            }
            // Logs the first eight values at Error level, so RadioCalibrateLength must be at least
            // 8 or this line throws.
            Log.ToConsole(LogMsgType.Error, shortArray[0] + "  " + shortArray[1] + "  " + shortArray[2] + "  " + shortArray[3] + "  " + shortArray[4] + "  " + shortArray[5] + "  " + shortArray[6] + "  " + shortArray[7]);
            return Global.Informations.SetAllCalibrateValue(shortArray);
        }

        public byte AskDeviceID()
        {
            // The shared static device ID is cleared before the request. A failed request also
            // returns 0, so a device reporting ID 0 looks the same as a failure.
            Communicator.DeviceID = 0;
            byte[] tData = comm.CMD(Command.AskDeviceID, new byte[0]);
            if ((tData == null) || (tData.Length != 1))
            {
                return 0;
            }
            return tData[0];
        }

        public bool? AskFlightInfo()
        {
            byte[] d = comm.CMD(Command.AskFlightInfo, new byte[0]);
            if (d == null)
            {
                return null;
            }
            // parse decides whether the reply fits FlightInfo. The three results let callers tell
            // no reply (null) from a rejected reply (false).
            if (Global.Informations.FlightInfo.parse(d))
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".AskFlightInfo, Failed for Ask FlightInfo");
            return false;
        }

        public byte AskParameterError()
        {
            byte[] tData = comm.CMD(Command.AskParameterError, new byte[0]);
            if ((tData == null) || (tData.Length != 1))
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".AskParameterError, The format of return value is not correct.");
                // 0x80 is reported for a missing or malformed reply. Every real code, success
                // included, is logged at Error level.
                return 0x80;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".AskParameterError, Error Code=" + tData[0]);
            return tData[0];
        }

        /// <summary>
        /// Returns -1 when there is no reply or the reply is not two bytes. Otherwise the two bytes
        /// are read as an Int16.
        /// </summary>
        public short AskPacketSize()
        {
            byte[] tData = comm.CMD(Command.AskPacketSize, new byte[0]);
            if (tData == null)
            {
                return -1;
            }
            if (tData.Length != 2)
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".AskPacketSize, Return Data Length Failed : " + tData.Length);
                return -1;
            }
            return BitConverter.ToInt16(tData, 0);
        }

        public bool AskRadios()
        {
            // The request carries three bytes from the shared store: SourceID, the current Page
            // and PitchAdj. Pages such as Setup_Page11 set Page on load, so the payload follows
            // whichever of those pages loaded last.
            byte[] sendData = new byte[] { Global.Informations.SourceID, Global.Informations.Page, Global.Informations.PitchAdj };
            byte[] tData = comm.CMD(Command.AskRadio, sendData);
            if (tData == null)
            {
                return false;
            }
            short[] shortArray = Converter.ByteArrayToShortArray(tData);
            // The reply must hold exactly RadioLength values; otherwise the stored radio values
            // are left untouched.
            if (shortArray.Length != Global.Informations.RadioLength)
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".AskRadios, Return Data Length Failed : " + tData.Length);
                return false;
            }
            return Global.Informations.SetAllRadioValue(shortArray);
        }

        public bool AskSensorErrorInfo()
        {
            byte[] tData = comm.CMD(Command.AskSensorErrorInfo, new byte[0]);
            // Unlike the other readers, this one checks the length in bytes before decoding, at
            // two bytes per value. For SensorErrorInfoLength 5, the reply must be 10 bytes.
            int expectedLength = Global.Informations.SensorErrorInfoLength * 2;
            if ((tData == null) || (tData.Length != expectedLength))
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".AskSensorErrorInfo, Failed for Ask Sensor Error Info");
                return false;
            }
            short[] values = Converter.ByteArrayToShortArray(tData);
            return Global.Informations.SetAllSensorErrorInfo(values);
        }

        public bool? AskSensorRawData()
        {
            byte[] d = comm.CMD(Command.AskSensorRawData, new byte[0]);
            if (d == null)
            {
                return null;
            }
            if (Global.Informations.SensorRawData.parse(d))
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".AskSensorRawData, Failed for Ask SensorRawData");
            return false;
        }

        public bool AskVersion()
        {
            byte[] tData = comm.CMD(Command.AskVersion, new byte[0]);
            // Any reply other than exactly four bytes fails without touching FwVersion.
            if ((tData == null) || (tData.Length != 4))
            {
                return false;
            }
            // Stored as {byte 3, byte 2, bytes 0–1 read as Int16}. On a little-endian machine, the
            // reply {0x10, 0x00, 0x02, 0x01} gives {1, 2, 16}.
            Global.Informations.FwVersion = new int[] { tData[3], tData[2], BitConverter.ToInt16(tData, 0) };
            return true;
        }

        public bool AskBluetoothMAC()
        {
            byte[] reply = comm.CMD(Command.AskBluetoothMAC, new byte[0]);
            if ((reply == null) || (reply.Length != 6))
            {
                return false;
            }
            // The six bytes are stored in reverse order: reply {A, B, C, D, E, F} becomes {F, E,
            // D, C, B, A}.
            Global.Informations.MacAddress = new byte[] { reply[5], reply[4], reply[3], reply[2], reply[1], reply[0] };
            return true;
        }

        public bool AskSerialNumber()
        {
            byte[] tData = comm.CMD(Command.AskSerialNumber, new byte[0]);
            // The expected length comes from the array already held in the store, so that array
            // must be allocated at the right size beforehand.
            if ((tData == null) || (tData.Length != Global.Informations.SerialNumber.Length))
            {
                return false;
            }
            // Cloned so the store keeps its own array rather than the reply buffer.
            Global.Informations.SerialNumber = (byte[]) tData.Clone();
            return true;
        }

        public void Finally()
        {
            comm.Close();
        }

        public bool SendBinary(byte[] tdata, int offset, int count)
        {
            // Sends count bytes of tdata starting at offset. The chunk counts as sent only when
            // the device answers with the single byte 1.
            byte[] reply = comm.CMD(Command.SendBinary, tdata, offset, count);
            if (reply == null)
            {
                return false;
            }
            if (reply.Length != 1)
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".SendBinary, Return Data Length Failed : " + reply.Length);
                return false;
            }
            if (reply[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SendBinary, Failed to send firmware birary data");
            return false;
        }

        /// <summary>
        /// Shared acknowledgement check for write commands. It returns false for no reply or any
        /// reply that is not exactly one byte, and true only for the byte 1. Any other byte is
        /// logged as an error code.
        /// </summary>
        public bool Send(Command command, byte[] tData)
        {
            byte[] buffer = comm.CMD(command, tData);
            if (buffer == null)
            {
                return false;
            }
            if (buffer.Length != 1)
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".Send, Return Data Length Failed : " + buffer.Length + " ; Command : " + command);
                return false;
            }
            if (buffer[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".Send, Error code = " + buffer[0] + ".");
            return false;
        }

        public bool? sendBinding()
        {
            byte[] buffer = comm.CMD(Command.Bind, new byte[0]);
            // A malformed reply is treated like no reply and yields null; only the byte 1 gives
            // true.
            if ((buffer == null) || (buffer.Length != 1))
            {
                return null;
            }
            if (buffer[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".sendBinding, Failed To sendBinding");
            return false;
        }

        public bool? sendCustomFailSafe()
        {
            byte[] reply = comm.CMD(Command.CustomFailSafe, new byte[0]);
            if ((reply == null) || (reply.Length != 1))
            {
                return null;
            }
            if (reply[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".sendCustomFailSafe, Failed To sendCustomFailSafe");
            return false;
        }

        public bool? SendFactoryReset()
        {
            // 0xff sets every flag bit, so Gain, Rate and Surface are all reset.
            return this.SendFactoryReset(0xff);
        }

        /// <summary>
        /// Bit 0 resets Gain, bit 1 Rate and bit 2 Surface, in that order. The chain stops at the
        /// first result that is not true and returns it. For paramFlag 5, Gain is reset and then
        /// Surface; if Gain returns null, null is returned and Surface is never sent. paramFlag 0
        /// sends nothing and returns true.
        /// </summary>
        public bool? SendFactoryReset(byte paramFlag)
        {
            bool? result = true;
            // This first check always passes, because result starts as true.
            if (result == true)
            {
                if ((paramFlag & 1) == 1)
                {
                    result = this.SendFactoryReset(ParamType.Gain);
                }
                if (result == true)
                {
                    if ((paramFlag & 2) == 2)
                    {
                        result = this.SendFactoryReset(ParamType.Rate);
                    }
                    if (result == true)
                    {
                        if ((paramFlag & 4) == 4)
                        {
                            result = this.SendFactoryReset(ParamType.Surface);
                        }
                        return result;
                    }
                }
            }
            return result;
        }

        public bool? SendFactoryReset(ParamType type)
        {
            // Uses the same two-byte table payload as AskAllParamData.
            byte[] tData = comm.CMD(Command.FactoryReset, BitConverter.GetBytes((short) (byte) type));
            // Returns null for a missing or malformed reply, which ends the chain in
            // SendFactoryReset(byte).
            if ((tData == null) || (tData.Length != 1))
            {
                return null;
            }
            if (tData[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SendFactoryReset, Failed for Factory Reset");
            return false;
        }

        public bool SendGyroCalibrate(Calibrate calibrate)
        {
            // The calibration state goes out as a single byte, and the reply follows the usual
            // one-byte acknowledgement.
            byte[] tData = new byte[] { (byte) calibrate };
            byte[] reply = comm.CMD(Command.CalibrateGyro, tData);
            if ((reply == null) || (reply.Length != 1))
            {
                return false;
            }
            if (reply[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SendGyroCalibrate, Failed to SendVoltageCalibrate");
            return false;
        }

        public bool SendMotorTest(MotorTest motorTestState, byte motorNo)
        {
            // The payload is two bytes: the test state, then the motor number.
            byte[] tData = new byte[] { (byte) motorTestState, motorNo };
            byte[] reply = comm.CMD(Command.TestMotor, tData);
            if ((reply == null) || (reply.Length != 1))
            {
                return false;
            }
            if (reply[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SendMotorTest, Failed to SendMotorTest");
            return false;
        }

        public bool SendRadioCalibrate(Calibrate CalibrateState)
        {
            byte[] tData = new byte[] { (byte) CalibrateState };
            byte[] reply = comm.CMD(Command.Calibrate, tData);
            if ((reply == null) || (reply.Length != 1))
            {
                return false;
            }
            if (reply[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SendRadioCalibrate, Failed to " + CalibrateState + " Calibrate");
            return false;
        }

        public bool? SendReset(BootState bootState)
        {
            // The target boot state is the only payload byte.
            byte[] tData = new byte[] { (byte) bootState };
            byte[] reply = comm.CMD(Command.Reset, tData);
            if ((reply == null) || (reply.Length != 1))
            {
                return null;
            }
            if (reply[0] == 1)
            {
                // The communicator is closed only when the device accepts the reset; a rejected or
                // missing reply leaves it open.
                comm.Close();
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SendReset, Failed for Reset To " + bootState);
            return false;
        }

        public bool SendVoltageCalibrate(float voltage)
        {
            // The voltage goes out as a single float, converted by
            // Converter.FloatArrayToByteArray.
            byte[] tData = Converter.FloatArrayToByteArray(new float[] { voltage });
            byte[] reply = comm.CMD(Command.CalibrateVoltage, tData);
            if ((reply == null) || (reply.Length != 1))
            {
                return false;
            }
            if (reply[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SendVoltageCalibrate, Failed to SendVoltageCalibrate");
            return false;
        }

        public bool SetBinarySize(int size)
        {
            // The size is sent as a four-byte int in machine byte order.
            byte[] buffer = comm.CMD(Command.SendBinarySize, BitConverter.GetBytes(size));
            if (buffer == null)
            {
                return false;
            }
            if (buffer.Length != 1)
            {
                Log.ToConsole(LogMsgType.Error, TAG + ".SetBinarySize, Return Data Length Failed : " + buffer.Length);
                return false;
            }
            if (buffer[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SetBinarySize, Failed to set Binary Size");
            return false;
        }

        public bool? SetPassword(int password)
        {
            // The password travels as four int bytes. SetPassword and CheckPassword differ only in
            // the command they send.
            byte[] tData = BitConverter.GetBytes(password);
            byte[] reply = comm.CMD(Command.Password, tData);
            if ((reply == null) || (reply.Length != 1))
            {
                return null;
            }
            if (reply[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".SetPassword, Failed To SetPassword");
            return false;
        }

        public bool? CheckPassword(int password)
        {
            byte[] tData = BitConverter.GetBytes(password);
            byte[] reply = comm.CMD(Command.PasswordCheck, tData);
            if ((reply == null) || (reply.Length != 1))
            {
                return null;
            }
            if (reply[0] == 1)
            {
                return true;
            }
            Log.ToConsole(LogMsgType.Error, TAG + ".CheckPassword, Failed To CheckPassword");
            return false;
        }

        public bool UpdateAllParamData(ParamType type)
        {
            // The payload starts with the table type as the first 16-bit value, followed by every
            // value of that table read from the shared store.
            List<short> list = new List<short> {
                (byte) type
            };
            list.AddRange(Global.Informations.GetAllParamDataValue(type));
            byte[] tData = Converter.ShortArrayToByteArray(list.ToArray());
            return this.Send(Command.UpdateParameters, tData);
        }

        public bool UpdateParamData(ParamType type, Param param)
        {
            // Defaults to UpdateMode.VolatileMemory.
            return this.UpdateParamData(type, param, UpdateMode.VolatileMemory);
        }

        public bool UpdateParamData(ParamType type, Param param, UpdateMode mode)
        {
            // Four 16-bit values: table type, parameter index, the value currently in the shared
            // store, and the update mode. The value must already be set in Global.Informations
            // before calling.
            short[] values = new short[] { (byte) type, (short) param, Global.Informations.GetParamDataValue(type, param), (byte) mode };
            byte[] tData = Converter.ShortArrayToByteArray(values);
            return this.Send(Command.UpdateParameter, tData);
        }

        /// <summary>
        /// Sends one parameter as UpdateParamData does, but counts any reply as success.
        /// </summary>
        public bool NotAckChg(ParamType type, Param param)
        {
            short[] values = new short[] { (byte) type, (short) param, Global.Informations.GetParamDataValue(type, param), (byte) UpdateMode.VolatileMemory };
            return comm.CMD(Command.UpdateParameter, Converter.ShortArrayToByteArray(values)) != null;
        }

        /// <summary>
        /// Sends a whole table as UpdateAllParamData does, but counts any reply as success.
        /// </summary>
        public bool NotAckChg(ParamType type)
        {
            List<short> list = new List<short> { (byte) type };
            list.AddRange(Global.Informations.GetAllParamDataValue(type));
            return comm.CMD(Command.UpdateParameters, Converter.ShortArrayToByteArray(list.ToArray())) != null;
        }

        public delegate void DelegateDefine();
    }
}
