/*
 * Numbers the HeliSetup slots 0 to 43 with no gaps; slots 0 to 33 carry two names each and slots
 * 34 to 43 carry one.
 */
namespace Norremex.Jupiter.JH2.Struct
{
    /// <summary>
    /// Slot indexes of the HeliSetup table, in the order Informations fills it. A page's name for a
    /// slot stands beside the constructor's name with the same value.
    /// </summary>
    public enum HeliSetup
    {
        /// <summary>
        /// Both names in a pair share one value, so Enum.ToString on such a value may return either
        /// name; code that prints or parses these names must not rely on which one comes out.
        /// </summary>
        ConnectedServoCounts = 0, Governor_Mode = ConnectedServoCounts,
        AttiPIDShowExpert = 1, Servo_Rev_Ale = AttiPIDShowExpert,
        HeliTestMode = 2, Servo_Rev_Ele = HeliTestMode,
        DisableBattCapabilityCheck = 3, Servo_Rev_Pit = DisableBattCapabilityCheck,
        DisableGyroSelfLearning = 4, Pit_Dir = DisableGyroSelfLearning,
        StabilizationMode = 5, Swash_Type = StabilizationMode,
        HeliSwashAngle = 6, Blade_Dir = HeliSwashAngle,
        DemoGyroDegree = 7, Subtrim_Ale = DemoGyroDegree,
        DemoMotorGain = 8, Subtrim_Ele = DemoMotorGain,
        DemoThrPreFF = 9, Subtrim_Pit = DemoThrPreFF,
        DemoThrFF = 10, Swash_Trim_Ale = DemoThrFF,
        DemoThrGTD = 11, Swash_Trim_Ele = DemoThrGTD,
        DemoThrLRN = 12, Swash_Trim_Pit = DemoThrLRN,
        RotorDirMainSign = 13, Cyclic_Scale = RotorDirMainSign,
        RotorDirTailSign = 14, Collect_High_Scale = RotorDirTailSign,
        RotorDirXStd = 15, Collect_Low_Scale = RotorDirXStd,
        RotorMngDistReduceCCPM = 16, Ale_High_Trim = RotorMngDistReduceCCPM,
        RotorDirMainAngle = 17, Ale_Low_Trim = RotorDirMainAngle,
        RotorDirTailAngle = 18, Ele_High_Trim = RotorDirTailAngle,
        RotorDirXAngle = 19, Ele_Low_Trim = RotorDirXAngle,
        GeneralGyroGain = 20, Mount_Type = GeneralGyroGain,
        HoverLimiterLimitValue = 21, Servo_Rev_Rud = HoverLimiterLimitValue,
        StabilizationGain = 22, Motor_Tail_Trim = StabilizationGain,
        GTDInitLearning = 23, Rud_Llimit = GTDInitLearning,
        MaxCimDivisionValue = 24, Rud_Rlimit = MaxCimDivisionValue,
        TotalFlightTime = 25, Motor_Tail = TotalFlightTime,
        /// <summary>
        /// Slots 26 to 37 reuse HeliParam's names for its slots 0 to 11, shifted up by 26, so
        /// HeliSetup.ServoElevatorP1 (26) and HeliParam.ServoElevatorP1 (0) are different indexes.
        /// </summary>
        ServoElevatorP1 = 26, Pole_Pair_Nbr = ServoElevatorP1,
        ServoElevatorP2 = 27, Min_Thr = ServoElevatorP2,
        ServoAileronP1 = 28, Max_Thr = ServoAileronP1,
        ServoAileronP2 = 29, RudSpeed = ServoAileronP2,
        ServoRudderP1 = 30, Half_Pwm_Servo = ServoRudderP1,
        ServoRudderP2 = 31, Rud_Zero_Col = ServoRudderP2,
        ServoThrottleP1 = 32, Ale_Take_Off_Trim = ServoThrottleP1,
        ServoThrottleP2 = 33, Ele_Take_Off_Trim = ServoThrottleP2,
        /// <summary>
        /// From here on no page name is given.
        /// </summary>
        AttiPIDIlimRoll = 34,
        AttiPIDIlimPitch = 35,
        AttiPIDIlimYaw = 36,
        AttiPIDIlimAlt = 37,
        /// <summary>
        /// NotUsed0 to NotUsed5 fill slots 38 to 43, so the numbering runs unbroken to the end of
        /// the table.
        /// </summary>
        NotUsed0 = 38,
        NotUsed1 = 39,
        NotUsed2 = 40,
        NotUsed3 = 41,
        NotUsed4 = 42,
        NotUsed5 = 43
    }
}
