using System.Collections.Generic;
using System.Linq;
using SwsRulesUI.Models.Xsd;
using SwsRulesUI.ViewModels;
using Xunit;
using Mode = SwsRulesUI.ViewModels.SwsSelectedRuleEditorViewModel.ModeOfViewModel;

namespace SwsUI.Tests
{
    /// <summary>
    /// The editor of one rule, in each of its modes, on the shipped editor config. (The rules list
    /// around it shows this editor in a window owned by the main window, so it needs WPF.)
    /// </summary>
    public class RuleEditorTests
    {
        private static readonly SwsRuleEditorConfig Config = RulesEditorConfigTests.Load(RulesEditorConfigTests.ShippedConfig);

        private readonly List<bool> _closings = new List<bool>();
        private readonly SwsSelectedRuleEditorViewModel _editor;

        public RuleEditorTests()
        {
            _editor = new SwsSelectedRuleEditorViewModel(_closings.Add, Config.SwsRuleCategoriesSettingsList, Config.SwsRulesTypeSettingList, Config.SwsActionSettingsList);
        }

        private static SwsRuleSettings FileRule(string objectName) =>
            new SwsRuleSettings { SwsRulesTypeConstantName = "C_SWS_RULE_FILE", ObjectName = objectName, SwsPositionAndActionForRuleList = new SwsPositionAndActionForRule[0] };

        private static SwsActionSettings Action(SwsActionConstantNames name) => Config.SwsActionSettingsList.Single(a => a.SwsActionConstantName == name);

        [Fact]
        public void AddingMakesANewRuleOfTheChosenTypeNameAndActions()
        {
            _editor.UpdateViewModelForNewAction(Mode.Add, new List<SwsRuleSettings> { FileRule(@"C:\a.txt") });
            _editor.SelectedSwsRuleCategorySetting = _editor.SwsRuleCategorySettingList.Single(c => c.SwsRuleCategory == SwsRuleCategories.SwsRuleCategory_FileSystemAccess);
            _editor.SelectedSwsRulesTypeSettingInCategory = _editor.SwsRulesTypeSettingListInCategory.Single();
            _editor.ObjectName = @"C:\b.txt";
            _editor.SwsRuleActionTableVm.ActionOfProcessAndSwsActionsVmList[0].SelectedSwsActionSettingsForReqPosition = Action(SwsActionConstantNames.C_SWS_ACTION_DENY);

            _editor.AddOrEditOrDublicateOrRemoveSwsRuleCommandApply.Execute(null);

            var rule = _editor.GetNewRuleSettings();
            Assert.Equal(new[] { true }, _closings);
            Assert.Equal(("C_SWS_RULE_FILE", @"C:\b.txt"), (rule.SwsRulesTypeConstantName, rule.ObjectName));
            Assert.Equal(SwsActionConstantNames.C_SWS_ACTION_DENY, rule.SwsPositionAndActionForRuleList
                .Single(p => p.PositionInSwsActionBuffer == PositionsInSwsActionBuffer.C_SWS_ACCESS_REQ_FILE_CONTENT_READ).SwsActionConstantName);
        }

        [Fact]
        public void EditingChangesTheActionsOfTheSameRule()
        {
            var row = new SwsRuleInEditorViewModel(FileRule(@"C:\a.txt"), Config.SwsRulesTypeSettingList[0], Config.SwsRuleCategoriesSettingsList[0], Config.SwsActionSettingsList);
            _editor.UpdateViewModelForNewAction(Mode.Edit, new List<SwsRuleSettings>(), row.GetRuleSettings());
            _editor.SwsRuleActionTableVm.ActionOfProcessAndSwsActionsVmList[0].IsUseAuditEnabled = true;

            _editor.AddOrEditOrDublicateOrRemoveSwsRuleCommandApply.Execute(null);
            row.UpdateRuleSettingsAfterDublicateOrCancelEdit(_editor.GetNewRuleSettings());

            Assert.Equal(new[] { true }, _closings);
            Assert.True(row.GetRuleSettings().SwsPositionAndActionForRuleList
                .Single(p => p.PositionInSwsActionBuffer == PositionsInSwsActionBuffer.C_SWS_ACCESS_USE_FILE_CONTENT_READ).IsAuditEnabled);
        }

        [Fact]
        public void CancellingAnEditThatVirtualizedTheActionsUnlocksTheirLists()
        {
            var row = new SwsRuleInEditorViewModel(FileRule(@"C:\a.txt"), Config.SwsRulesTypeSettingList[0], Config.SwsRuleCategoriesSettingsList[0], Config.SwsActionSettingsList);
            var saved = row.GetRuleSettings();
            row.SetEditModeForSwsRule(true);
            ((IVirtualizeActionsVM)row).VirtualizeActions();

            row.UpdateRuleSettingsAfterDublicateOrCancelEdit(saved);

            Assert.All(row.SwsRuleActionTableVm.ActionOfProcessAndSwsActionsVmList, a => Assert.True(a.IsEnableList));
        }

        [Fact]
        public void ADuplicateNeedsAnObjectNameOfItsOwn()
        {
            var original = FileRule(@"C:\a.txt");
            var originalId = original.Id;
            _editor.UpdateViewModelForNewAction(Mode.Dublicate, new List<SwsRuleSettings> { FileRule(@"C:\a.txt") }, original);

            _editor.AddOrEditOrDublicateOrRemoveSwsRuleCommandApply.Execute(null);
            Assert.Empty(_closings);
            _editor.ObjectName = @"C:\b.txt";
            _editor.AddOrEditOrDublicateOrRemoveSwsRuleCommandApply.Execute(null);

            var duplicate = _editor.GetNewRuleSettings();
            Assert.Equal(new[] { true }, _closings);
            Assert.Equal(@"C:\b.txt", duplicate.ObjectName);
            Assert.NotEqual(originalId, duplicate.Id);
        }

        [Fact]
        public void RemovingListsTheChosenRulesWithTheirNames()
        {
            _editor.UpdateViewModelForNewAction(Mode.Remove, null, null, new List<SwsRuleSettings> { FileRule(@"C:\a.txt"), FileRule(@"C:\b.txt") });

            _editor.AddOrEditOrDublicateOrRemoveSwsRuleCommandApply.Execute(null);

            Assert.Equal(new[] { true }, _closings);
            Assert.Equal(new[] { ("Файл", @"C:\a.txt"), ("Файл", @"C:\b.txt") },
                _editor.SwsRulesForRemoveVmList.Select(r => (r.SwsRuleTypeUsersDisplayName, r.ObjectName)));
        }
    }
}
