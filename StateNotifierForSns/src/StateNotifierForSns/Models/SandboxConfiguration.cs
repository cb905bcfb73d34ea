using SwsCommon.Interfaces;

namespace StateNotifierForSns.Models
{
    /// <summary>
    /// Mirrors the sandbox's enabled and auto-analysis flags, which are stored through the registry
    /// manager.
    /// </summary>
    internal class SandboxConfiguration
    {
        private readonly IServiceRegistryManager _registryManager;

        public bool Enabled { get; private set; }

        public bool AutoAnalyzeEnabled { get; private set; }

        public SandboxConfiguration(IServiceRegistryManager registryManager)
        {
            _registryManager = registryManager;
        }

        /// <summary>
        /// Reloads both flags from the registry and overwrites any cached values.
        /// </summary>
        public void Update()
        {
            Enabled = _registryManager.CheckIfEnabled();
            AutoAnalyzeEnabled = _registryManager.GetAutoTrustCheckState();
        }

        /// <summary>
        /// Each property is updated only when its registry write succeeds. After a failed write the
        /// property keeps its old value, so it can differ from the requested one.
        /// </summary>
        public void Apply(bool isEnabledState, bool autoAnalyzeState)
        {
            if (_registryManager.SetAutoTrustCheckState(autoAnalyzeState))
                AutoAnalyzeEnabled = autoAnalyzeState;

            if (_registryManager.SetIsEnabledState(isEnabledState))
                Enabled = isEnabledState;
        }

        /// <summary>
        /// Copies only the cached flags and keeps this instance's own registry manager.
        /// </summary>
        public void CopyConfig(SandboxConfiguration configuration)
        {
            Enabled = configuration.Enabled;
            AutoAnalyzeEnabled = configuration.AutoAnalyzeEnabled;
        }

        public static bool IsEqual(SandboxConfiguration config1, SandboxConfiguration config2)
        {
            return (config1.Enabled == config2.Enabled) && (config1.AutoAnalyzeEnabled == config2.AutoAnalyzeEnabled);
        }
    }
}
