namespace Norremex.Jupiter.JH2.Struct
{
    /// <summary>
    /// Slot indexes of the stick calibration values, in the order the device sends them.
    /// </summary>
    public enum RadioCalibrate
    {
        CalibrateAileron = 0,
        CalibrateElevator = 1,
        CalibrateThrottle = 2,
        CalibrateRudder = 3,
        CalibrateGear = 4,
        CalibratePitch = 5,
        CalibrateCh7 = 6,
        CalibrateCh8 = 7
    }
}
