namespace Norremex.Communication
{
    /// <summary>
    /// The motor test state sent with Command.TestMotor.
    /// </summary>
    public enum MotorTest : byte
    {
        Start = 1
    }
}
