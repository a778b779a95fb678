namespace Norremex.Communication
{
    /// <summary>
    /// The calibration step sent with the calibrate commands.
    /// </summary>
    public enum Calibrate : byte
    {
        Start = 1
    }
}
