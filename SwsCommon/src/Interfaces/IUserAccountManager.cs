namespace SwsCommon.Interfaces
{
    /// <summary>
    /// Checks admin rights for the current user, by group membership and optionally by the current
    /// role.
    /// </summary>
    public interface IUserAccountManager
    {
        /// <summary>
        /// Check if current user is the admin user.
        /// </summary>
        /// <param name="checkCurrentRole">Flag indicating whether to check for the current role as well or only the user group.</param>
        bool IsCurrentUserAdmin(bool checkCurrentRole = true);

        /// <summary>
        /// Returns whether UAC is on, which affects whether a group admin holds the elevated role.
        /// </summary>
        bool IsUacEnabled();

        /// <summary>
        /// Admin by group membership alone, without regard to the current role.
        /// </summary>
        bool IsAdminByGroup { get; }
    }
}
