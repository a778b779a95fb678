namespace Norremex.Communication
{
    /// <summary>
    /// The device's boot state byte; NULL stands for no valid answer.
    /// </summary>
    public enum BootState : byte
    {
        NULL = 0
    }
}
