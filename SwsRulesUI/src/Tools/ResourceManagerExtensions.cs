/*
 * Extends ResourceManager with a lookup that falls back to the key itself when no resource string
 * exists, so a missing entry shows its name.
 */
using System.Resources;

namespace SwsRulesUI.Tools
{
    public static class ResourceManagerExtensions
    {
        public static string GetStringOrName(this ResourceManager resourceManager, string name)
        {
            var result = resourceManager.GetString(name);

            if (result == null)
            {
                return name;
            }
            else
            {
                return result;
            }
        }
    }
}
