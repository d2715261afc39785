// Stand-in for Enterprise Library's Logging block (not served by NuGet here): each entry goes as
// one line to System.Diagnostics.Trace, so the listeners set in the program's config receive it.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        private readonly List<string> categories = new List<string>();

        public string Message { get; set; }

        public ICollection<string> Categories
        {
            get { return categories; }
        }

        public int Priority { get; set; }
    }

    public static class Logger
    {
        public static void Write(LogEntry log)
        {
            Trace.WriteLine(string.Format("{0} | Categories: {1} | Priority: {2}", log.Message, string.Join(", ", log.Categories), log.Priority));
            Trace.Flush();
        }
    }
}
