/*
 * Rule query criteria: an optional rule group id and a group name.
 */
namespace SwsWcfServices.DBModels
{
    public class RuleDbFilter
    {
        public int? DbRuleGroupId { get; set; }
        public string DbRuleGroupName { get; set; }
    }
}
