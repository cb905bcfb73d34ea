/*
 * Maps each section view model to its view by runtime type, so a host such as a ContentControl
 * shows the matching view for whatever section is current. Templates are supplied through the
 * settable properties.
 */
using SandboxUI.ViewModels;
using SwsEventsUI.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SandboxUI.Helpers;

public class ViewTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Any template left unset makes its view model resolve to null, the same result as the
    /// fallback.
    /// </summary>
    public DataTemplate AllSessionsTemplate { get; set; }
    public DataTemplate SettingsTemplate { get; set; }
    public DataTemplate RulesTemplate { get; set; }
    public DataTemplate LogsTemplate { get; set; }
    public DataTemplate CacheManagementTemplate { get; set; }
    public DataTemplate AboutTemplate { get; set; }
    public DataTemplate AccessListsTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Type patterns are tested in order; an item matching none falls back to the base
        // selector, which returns null, so no template is applied.
        return item switch
        {
            // Category Template Selector
            SwsAllSessionsViewModel => AllSessionsTemplate,
            SwsCacheManagementViewModel => CacheManagementTemplate,
            SwsRulesViewModel => RulesTemplate,
            SwsLogsViewModel => LogsTemplate,
            SwsAccessListsViewModel => AccessListsTemplate,
            SwsSettingsViewModel => SettingsTemplate,
            SwsAboutViewModel => AboutTemplate,
            _ => base.SelectTemplate(item, container)
        };
    }
}
