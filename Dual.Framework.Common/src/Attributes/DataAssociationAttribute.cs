/*
 * Marks a property or field, at most once, with a link between two tables: the key on this side,
 * the table and key on the other side, and whether the marked member is the foreign-key end. It
 * only stores these four settings through plain properties and checks none of them.
 */
using System;

namespace Dual.Framework.Common.Attributes
{
    /// <summary>
    /// Attribute to define an association (primary key - foreign key relationship)
    /// between two tables.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class DataAssociationAttribute : Attribute
    {
        /// <summary>
        /// When no named argument sets them, IsForeignKey stays false and the three names stay
        /// null.
        /// </summary>
        private bool isForeignKey;
        private string otherTable;
        private string otherKey;
        private string thisKey;

        public DataAssociationAttribute()
        {
        }

        public bool IsForeignKey
        {
            get { return isForeignKey; }
            set { isForeignKey = value; }
        }

        public string OtherTable
        {
            get { return otherTable; }
            set { otherTable = value; }
        }

        public string OtherKey
        {
            get { return otherKey; }
            set { otherKey = value; }
        }

        public string ThisKey
        {
            get { return thisKey; }
            set { thisKey = value; }
        }
    }
}
