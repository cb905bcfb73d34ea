/*
 * One rule entry: a type id, an object name, and arrays of action bytes and weights.
 */
namespace VerificationWrapper.Models.Rules
{
    public class Rule
    {
        public uint RuleTypeId { get; set; }
        public byte[] Actions { get; set; }
        public ushort[] Weights { get; set; }
        public string ObjectName { get; set; }
    }
}
