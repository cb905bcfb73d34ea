/*
 * Rule entity tied to exactly one rule group through DbRuleGroupId, with a session id, rule type,
 * action bytes, weights kept as text and an object name.
 */
namespace SwsWcfServices.DBModels
{
    public class DbRule
    {
        public int Id { get; set; }
        public long SessionId { get; set; }
        public long RuleTypeId { get; set; }
        public byte[] Actions { get; set; }
        public string Weights { get; set; }
        public string ObjectName { get; set; }
        public int DbRuleGroupId { get; set; }
        public virtual DbRuleGroup DbRuleGroup { get; set; }
    }
}
