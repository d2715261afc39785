using System.Data;

using Dual.Framework.Common.Search;

namespace Dual.Framework.Common.Report
{
	/// <summary>
	/// Base Interface to load data to fill in reports
	/// </summary>
	public interface IReportData
	{
		#region Methods

        /// <summary>
        /// Returns a DataSet, so one call can supply several tables.
        /// </summary>
        DataSet LoadData( GroupCollection criteria );

		#endregion
	}
}
