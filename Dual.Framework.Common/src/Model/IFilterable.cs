/*
 * Query contract for ModelBase types: Read returns one entity and List a sequence. Each takes no
 * filter, a lambda predicate or a GroupCollection, and only the filtered List overloads also
 * accept a SortCollection.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using Dual.Framework.Common;
using Dual.Framework.Common.Search;


namespace Dual.Framework.Common.Model
{
	public interface IFilterable<T> where T : ModelBase
	{
		#region Query

        T Read();

        T Read(Expression<Func<T, bool>> criteria);

		T Read(GroupCollection criteria);

		IEnumerable<T> List();

        IEnumerable<T> List(Expression<Func<T, bool>> criteria);

        IEnumerable<T> List(Expression<Func<T, bool>> criteria, SortCollection sortExpression);

		IEnumerable<T> List(GroupCollection criteria);

		IEnumerable<T> List(GroupCollection criteria, SortCollection sortExpression);

        #endregion
	}
}
