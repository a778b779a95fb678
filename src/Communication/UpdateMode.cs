namespace Norremex.Communication
{
    /// <summary>
    /// Where the device keeps a parameter written by UpdateParamData. Mode 0, which the realtime
    /// slider handler sends while a slider is dragged, has no name here.
    /// </summary>
    public enum UpdateMode : byte
    {
        VolatileMemory = 1
    }
}
