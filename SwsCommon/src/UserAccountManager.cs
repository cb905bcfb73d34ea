/*
 * Decides whether the current Windows user is an administrator in one of two ways. One checks the
 * role of the process token; the other looks up the account's group memberships through the
 * machine or domain directory. The group-based answer is computed once in the constructor and kept
 * in IsAdminByGroup, while the role check runs on every call. The UAC state is read from the
 * EnableLUA policy value. Directory failures are logged and count as not admin.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Principal;
using SwsCommon;
using SwsCommon.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;

namespace SwsCommon
{
  public class UserAccountManager:IUserAccountManager
  {
    private readonly ILogger _logger;
    /// <summary>
    /// Класс проверяет принадлежность пользователя к админ группе, или текущий режим запуска. (В случае UAC включенности)
    /// </summary>
    public UserAccountManager(ILogger logger)
    {
      _logger = logger;
      // The group lookup runs once, so later changes to group membership are not reflected. The
      // constructor also waits for the directory query to finish.
      IsAdminByGroup = IsCurrentUserAdmin(false);
    }

    public bool IsAdminByGroup { get;}
    public bool IsCurrentUserAdmin(bool checkCurrentRole = true)
    {
      var isUserAdmin = false;
      using (var wid = WindowsIdentity.GetCurrent())
      {
        // With UAC on, a non-elevated administrator's token has the Administrators group filtered
        // out, so this role check can report false while the group lookup reports true.
        if (checkCurrentRole)
        {
          var role = new WindowsPrincipal(wid);
          isUserAdmin = role.IsInRole(WindowsBuiltInRole.Administrator);
        }
        else
        {
          var name = wid.Name;
          if (!string.IsNullOrEmpty(name))
          {
            var names = name.Split('\\');
            isUserAdmin = IsAdministratorNoCache(names.Length>1?names[1]:name);
          }
        }
      }
      
      return isUserAdmin;
    }
    private bool IsAdministratorNoCache(string username)
    {
      var isAdmin = false;
      try
      {
        PrincipalContext ctx;
        var machineName = Environment.MachineName;
        var userDomainName = Environment.UserDomainName;
        try
        {
          // A user domain equal to the machine name means a local account, which is searched in
          // the machine context. If the domain context cannot be created, the search falls back to
          // the machine.
          ctx = userDomainName == machineName 
            ? new PrincipalContext(ContextType.Machine, machineName) 
            : new PrincipalContext(ContextType.Domain, userDomainName);
        }
        catch (Exception ex)
        {
          _logger.LogError(ex.Message);
          ctx = new PrincipalContext(ContextType.Machine, machineName);
        }
        
        var ups = new PrincipalSearcher(new UserPrincipal(ctx) {SamAccountName  = username});
        if (ups.FindOne() is UserPrincipal up)
        {
          // Returns true when any authorization group, nested ones included, matches one of four
          // well-known administrator SIDs.
          isAdmin = up.GetAuthorizationGroups().Any(principal => principal.Sid.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid)
                                                                    || principal.Sid.IsWellKnown(WellKnownSidType.AccountDomainAdminsSid)
                                                                    || principal.Sid.IsWellKnown(WellKnownSidType.AccountAdministratorSid)
                                                                    || principal.Sid.IsWellKnown(WellKnownSidType.AccountEnterpriseAdminsSid));
        }
      }
      catch (Exception ex)
      {
        _logger.LogError(ex.Message);
      }
      return isAdmin;
    }
        
    public bool IsUacEnabled()
    {
      try
      {
        var rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System");
        var res = rk?.GetValue("EnableLUA");
        rk?.Close();
        // A missing value or a failed read counts as UAC disabled.
        return (res is int) && ((int) res == 1);
      }
      catch
      {
        return false;
      }
    }
  }
}
