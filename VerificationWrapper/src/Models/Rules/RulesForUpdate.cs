/*
 * Top-level rules document with a version, release date text and the groups read from a rules
 * file.
 */
using System;
using System.Collections.Generic;

namespace VerificationWrapper.Models.Rules
{
    public class RulesForUpdate
    {
        public int Version { get; set; }
        public string ReleaseDate { get; set; }
        public List<RuleGroup> Groups { get; set; }

        /// <summary>
        /// Groups starts as an empty list, so a new instance has no null collection.
        /// </summary>
        public RulesForUpdate()
        {
            Groups = new List<RuleGroup>();
        }
    }
}
