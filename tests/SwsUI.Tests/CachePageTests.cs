using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using SandboxUI.ViewModels;
using SwsModelsUI.Models;
using Xunit;

namespace SwsUI.Tests
{
    /// <summary>
    /// The containers page. Its list is SwsContainersListViewModel's, whose constructor needs WPF's
    /// Application: here the list is put where that view model keeps it. (Its deletes call the
    /// service's task-based operations, which Mono's WCF client does not complete.)
    /// </summary>
    public class CachePageTests
    {
        /// <summary>
        /// The delete of one container, asked with none chosen, sends nothing and leaves both
        /// commands enabled.
        /// </summary>
        [Fact]
        public void ADeleteWithoutAContainerLeavesTheCommandsEnabled()
        {
            var containers = new ObservableCollection<SwsContainerModel> { new SwsContainerModel { ContainerId = 4, State = SwsContainerStates.Availiable } };
            var containersList = (SwsContainersListViewModel)FormatterServices.GetUninitializedObject(typeof(SwsContainersListViewModel));
            typeof(SwsContainersListViewModel).GetField("<ReadOnlyContainersList>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(containersList, new ReadOnlyObservableCollection<SwsContainerModel>(containers));
            var page = new SwsCacheManagementViewModel(new Notifier(), containersList);

            page.DeleteContainerByNumberCommand.Execute(null);

            Assert.True(page.DeleteAllContainersCommand.CanExecute(null));
            page.SelectedContainer = page.Containers[0];
            Assert.True(page.DeleteContainerByNumberCommand.CanExecute(null));
        }
    }
}
