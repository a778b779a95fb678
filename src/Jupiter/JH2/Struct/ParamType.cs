namespace Norremex.Jupiter.JH2.Struct
{
    /// <summary>
    /// The three parameter tables, valued as their index in Informations.ParamLength. The pages'
    /// names for a table stand beside its own name with the same value.
    /// </summary>
    public enum ParamType
    {
        APSetup = 0,
        HeliSetup = 1,
        HeliParam = 2,

        Surface = APSetup,
        Basic = HeliSetup,
        Heli = HeliSetup,
        Header = HeliSetup,
        Servo = HeliSetup,
        Rate = HeliSetup,
        Gain = HeliParam
    }
}
