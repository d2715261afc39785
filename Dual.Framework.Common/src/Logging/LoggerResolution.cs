/*
 * Builds one log entry from a message, the category's enum name and the priority's numeric value,
 * then hands it to the static Enterprise Library Logger.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Dual.Framework.Common.Enumerators;

namespace Dual.Framework.Common.Logging
{
    public class LoggerResolution
    {

        public static void Write(string message, Category category, Priority priority)
        {
            LogEntry _logEntry = new LogEntry();
            _logEntry.Message = message;
            _logEntry.Categories.Add(category.ToString());
            _logEntry.Priority = (int)priority;

            Logger.Write(_logEntry);
        }
    }
}
