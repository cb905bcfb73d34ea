/*
 * Named group of rules with an id and a maximum weight; its rule list starts empty.
 */
using System.Collections.Generic;

namespace VerificationWrapper.Models.Rules
{
    public class RuleGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int MaxWeight { get; set; }
        public List<Rule> Rules { get; set; }
        /// <summary>
        /// Shallow copy: the clone shares the same Rules list and Rule objects with the original.
        /// </summary>
        public RuleGroup Clone() => MemberwiseClone() as RuleGroup;

        public RuleGroup()
        {
            Rules = new List<Rule>();
        }
    }
}
