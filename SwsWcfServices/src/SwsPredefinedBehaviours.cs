namespace SwsWcfServices
{
    /// <summary>
    /// Predefined behaviours that are hardcopy added to behaviours engine
    /// </summary>
    public static class SwsPredefinedBehaviours
    {
        /// <summary>
        /// Fixed ids the behaviours engine expects; changing them breaks existing stored
        /// references.
        /// </summary>
        public const uint ActiveProtectionBehaviourId = 1;
        public const uint FirewallProtectionBehaviourId = 10;
        public const uint BaseProtectionBehaviourId = 11;
    }
}
