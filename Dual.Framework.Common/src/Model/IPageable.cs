using System.Collections.Generic;

using Dual.Framework.Common.Search;

namespace Dual.Framework.Common.Model
{
    /// <summary>
    /// ListPaged takes page size before page number. Count with the same criteria gives the total.
    /// </summary>
    public interface IPageable<T> where T : ModelBase
    {
        #region Query

        /// <summary>
        /// Count the number of rows
        /// </summary>
        int Count( GroupCollection criteria );

        /// <summary>
        /// Return the list
        /// </summary>
        IEnumerable<T> ListPaged( int maximumRows, int numberPage, GroupCollection searchExpression, SortCollection sortExpression );
        #endregion
    }
}
