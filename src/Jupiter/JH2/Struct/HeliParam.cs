namespace Norremex.Jupiter.JH2.Struct
{
    /// <summary>
    /// Slot indexes of the HeliParam table, in the order Informations fills it. A page's name for a
    /// slot stands beside the constructor's name with the same value.
    /// </summary>
    public enum HeliParam
    {
        ServoElevatorP1 = 0, Swash_Agility = ServoElevatorP1,
        ServoElevatorP2 = 1, Swash_Style = ServoElevatorP2,
        ServoAileronP1 = 2, Swash_Gain = ServoAileronP1,
        ServoAileronP2 = 3, Swash_Expo = ServoAileronP2,
        ServoRudderP1 = 4, Rud_I_Gain = ServoRudderP1,
        ServoRudderP2 = 5, Rud_Gain = ServoRudderP2,
        ServoThrottleP1 = 6, Rud_Expo = ServoThrottleP1,
        ServoThrottleP2 = 7, Governor_Gain = ServoThrottleP2,
        AttiPIDIlimRoll = 8, AttitudeAilePGain = AttiPIDIlimRoll,
        AttiPIDIlimPitch = 9, AttitudeElevPGain = AttiPIDIlimPitch,
        AttiPIDIlimYaw = 10, AttitudeRuddPGain = AttiPIDIlimYaw,
        AttiPIDIlimAlt = 11, AltitudePGain = AttiPIDIlimAlt,
        NotUsed0 = 12,
        NotUsed1 = 13,
        NotUsed2 = 14,
        NotUsed3 = 15,
        NotUsed4 = 16,
        NotUsed5 = 17,
        NotUsed6 = 18,
        NotUsed7 = 19,
        NotUsed8 = 20,
        NotUsed9 = 21
    }
}
