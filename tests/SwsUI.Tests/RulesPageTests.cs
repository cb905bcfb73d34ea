using System.Collections.Generic;
using System.Linq;
using SandboxUI.ViewModels;
using SwsTests;
using Xunit;

namespace SwsUI.Tests
{
    /// <summary>
    /// The rule groups that the rules page and its new-group dialog share, from the running
    /// service. (The page itself owns dialogs of WPF.)
    /// </summary>
    [Collection("Service")]
    public class RulesPageTests
    {
        [SkippableFact]
        public void ANewGroupNeedsANonBlankNameThatNoGroupOfTheServiceHas()
        {
            TestDatabase.Create();
            ClientContracts.Find();
            var closings = new List<bool>();
            var dialog = new SwsRulesAddNewGroupViewModel(closings.Add);

            foreach (var name in new[] { "Default", " " })
            {
                dialog.NewRulesGroupName = name;
                Assert.True(dialog.HasErrors);
                Assert.False(dialog.CreateRulesGroupCommand.CanExecute(null));
                dialog.CreateRulesGroupCommand.Execute(null);
            }
            dialog.NewRulesGroupName = "Web";
            Assert.False(dialog.HasErrors);
            dialog.CreateRulesGroupCommand.Execute(null);

            Assert.Equal(new[] { true }, closings);
            Assert.Equal(new[] { "Default" }, RuleGroupsListViewModel.RuleGroupsListReadOnly.Select(g => g.GroupName));
        }
    }
}
