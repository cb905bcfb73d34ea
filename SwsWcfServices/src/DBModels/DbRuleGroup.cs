/*
 * Named rule group with a maximum weight, and the collection of rules that reference it.
 */
using System.Collections.Generic;

namespace SwsWcfServices.DBModels
{
    public class DbRuleGroup
    {
        public int Id { get; set; }

        public string GroupName { get; set; }

        public long MaxWeight { get; set; }

        public virtual ICollection<DbRule> DbRulesInGroup { get; set; }
    }
}
