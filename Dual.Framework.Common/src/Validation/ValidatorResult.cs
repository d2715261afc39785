/*
 * Serializable pair of a column name and a message; DefaultValidator creates one for each failed
 * check.
 */
using System;

namespace Dual.Framework.Common.Validation
{
    [global::System.Serializable]
    public class ValidatorResult
    {
        string columnName;
        string message;

        /// <summary>
        /// Holds a property name, the key of an Enterprise Library result, or the model type name
        /// for class-level checks.
        /// </summary>
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}
