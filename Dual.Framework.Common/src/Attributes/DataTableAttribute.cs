using System;

namespace Dual.Framework.Common.Attributes
{
    #region DataTableAttribute
    /// <summary>
    /// Class that represents a database table in program class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DataTableAttribute : Attribute
    {
        /// <summary>
        /// Table name; read by code that maps model classes.
        /// </summary>
        private string name;

        public DataTableAttribute()
        {
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
    #endregion
}
