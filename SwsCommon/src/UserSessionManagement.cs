/*
 * Returns the current process's Windows session ID, queried anew on every access.
 */
using System.Diagnostics;

namespace SwsCommon
{
  public static class UserSessionManagement
  {
    public static int LogonSessionId => Process.GetCurrentProcess().SessionId;
  }
}
