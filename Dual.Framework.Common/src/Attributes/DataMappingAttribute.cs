/*
 * Marks a property for the row-to-object mapping in DatabaseExtension. Name is the column to read,
 * falling back to the field's name; Storage is the non-public instance field that receives the
 * value; DefaultValue is used when the column is absent or null. DbType and IsPrimaryKey are not
 * read by that mapping code.
 */
namespace Dual.Framework.Common.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DataMappingAttribute : Attribute
    {
        private string _name;
        private string _storage;
        private string _dbtype;
        private bool _isPrimaryKey;
        private object _defaultValue;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Storage
        {
            get { return _storage; }
            set { _storage = value; }
        }

        public string DbType
        {
            get { return _dbtype; }
            set { _dbtype = value; }
        }

        public bool IsPrimaryKey
        {
            get { return _isPrimaryKey; }
            set { _isPrimaryKey = value; }
        }

        public object DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
    }
}
