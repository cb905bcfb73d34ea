/*
 * Names the fifteen parameter slots; each member's ordinal, from Subsystem at 0 to ProcessId at
 * 14, is its index in the Parameters array.
 */
namespace EventSnsWrapper.Models
{
    public enum EventParametrType
    {
        Subsystem,
        ProcessPath,
        FilePath,
        HashKey,
        SessionId,
        IntegralCoefficient,
        Object,
        Action,
        Rule,
        ChangePolitic,
        OldPolitic,
        NewPolitic,
        SubsystemState,
        ProcessName,
        ProcessId
    }
}
