/*
 * Builds an event with type code 0x40000072 storing the policy name, old value and new value at
 * indices 9, 10 and 11; slots 0 through 8 and 12 through 14 stay null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class ChangingCurrentPolicy : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x40000072;

        public ChangingCurrentPolicy(string policy, string oldValue, string newValue)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.ChangePolitic] = policy;
            Parameters[(int)EventParametrType.OldPolitic] = oldValue;
            Parameters[(int)EventParametrType.NewPolitic] = newValue;
        }
    }
}
