/*
 * Contract for checking a rules file at a path, returning a state plus the parsed rules.
 */
using VerificationWrapper.Models;
using VerificationWrapper.Models.Rules;

namespace VerificationWrapper.Abstractions
{
    public interface IRulesValidator
    {
        VerificationOrUpdateState ValidateRules(string path, out RulesForUpdate rules);
    }
}
