namespace Norremex.Jupiter.JH2.Struct
{
    /// <summary>
    /// Slot indexes of the radio values the device reports; None (0) stands for no channel.
    /// </summary>
    public enum Radio
    {
        None = 0,
        Aileron = 1,
        Elevator = 2,
        Throttle = 3,
        Rudder = 4,
        Gear = 5,
        Pitch = 6,
        R7 = 7,
        R8 = 8,
        R9 = 9,
        R10 = 10,
        R11 = 11,
        R12 = 12,
        R13 = 13,
        R14 = 14,
        R15 = 15,
        R16 = 16,
        R17 = 17,
        R18 = 18,
        R19 = 19, RPMSensor = R19,
        R20 = 20, BatteryVoltag = R20,
        R21 = 21,
        R22 = 22, ModeInfo = R22,
        R23 = 23,
        R24 = 24, InGyroCalibration = R24
    }
}
