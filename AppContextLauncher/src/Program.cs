/*
 * Sends each command-line path that names an existing .exe file, with the current logon session
 * id, to an analyze client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SwsCommon;
using SwsWcfClients;
using SwsWcfClients.SwsAnalyzeServiceReference;

namespace AppContextLauncher
{
    class Program
    {
        static void Main(string[] args)
        {
            // The extension match ignores case, so "Tool.EXE" qualifies.
            RunAnalyze(args.Where(x => File.Exists(x) && new FileInfo(x).Extension.Equals(".exe", StringComparison.OrdinalIgnoreCase)));
        }

        static void RunAnalyze(IEnumerable<string> files)
        {
            // The filter is lazy, so Any and the loop each rerun the file checks; with no match,
            // no client is created.
            if(!files.Any())
            {
                return;
            }
            // Read once and reused for every request.
            var logonSessionId = UserSessionManagement.LogonSessionId;
            var analyzeClient = new SwsWcfAnalyzeClient();
            foreach(var filePath in files)
            {
                analyzeClient.OpenFileForAnalyze(new OpenFileForAnalyzeRequest { FilePath = filePath, LogonSessionId = (uint)logonSessionId });
            }
        }
    }
}
