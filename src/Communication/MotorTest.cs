namespace Norremex.Communication
{
    /// <summary>
    /// The motor test state sent with Command.TestMotor. No caller names a state yet.
    /// </summary>
    public enum MotorTest : byte
    {
    }
}
