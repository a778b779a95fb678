using System;

namespace Norremex.Jupiter.JH2.Struct
{
    /// <summary>
    /// Result of Global.RecoveryDatas. Every failure but UnSupportedVersion carries the
    /// FileFormatFailed bit, so a test of that bit catches them.
    /// </summary>
    [Flags]
    public enum FileRecoveryState
    {
        RecoverySuccess = 0,
        FileFormatFailed = 1,
        UnSupportedDevice = FileFormatFailed | 2,
        DataTypeFailed = FileFormatFailed | 4,
        UnSupportedVersion = 8
    }
}
