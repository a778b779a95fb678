namespace Norremex.Communication
{
    /// <summary>
    /// The command byte of a packet (SendPacket writes it at index 3, and the device echoes it in
    /// its reply).
    /// </summary>
    public enum Command : byte
    {
        AskDeviceID = 0x01,
        AskVersion = 0x02,
        AskSerialNumber = 0x03,
        AskBluetoothMAC = 0x04,
        AskBootState = 0x05,
        AskPacketSize = 0x06,
        AskParameters = 0x10,
        AskParameterError = 0x11,
        AskRadio = 0x12,
        AskCalibrate = 0x13,
        AskFlightInfo = 0x14,
        AskSensorRawData = 0x15,
        AskSensorErrorInfo = 0x16,
        UpdateParameter = 0x20,
        UpdateParameters = 0x21,
        FactoryReset = 0x22,
        Bind = 0x30,
        CustomFailSafe = 0x31,
        Calibrate = 0x32,
        CalibrateGyro = 0x33,
        CalibrateVoltage = 0x34,
        TestMotor = 0x35,
        Password = 0x40,
        PasswordCheck = 0x41,
        Reset = 0x50,
        SendBinarySize = 0x51,
        SendBinary = 0x52
    }
}
