using System;

namespace SwsWcfServices
{
    /// <summary>
    /// static-storage for objects used for critical sections
    /// use c#-feature: locker will be initialized only during first usage
    /// </summary>
    public static class LockObjects
    {
        /// <summary>
        /// Shared across the whole process, so every caller must lock on this same instance to
        /// serialize work on the rule context.
        /// </summary>
        public static Object DbRuleContextLocker = new Object();
    }

}
