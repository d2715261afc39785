using System;
using System.Collections.Generic;

using Dual.Framework.Common.Model;

namespace Dual.Framework.Common.Validation
{
	/// <summary>
	/// Define an interface to validate Business Object before to insert, udpate or delete data
	/// </summary>
	public interface IValidator
	{
		#region Properties
		
		/// <summary>
		/// Validator result
		/// </summary>
		List<ValidatorResult> ValidatorResults
		{
			// IsValid gives the overall verdict, and ValidatorResults holds the individual results
			// behind it.
			get;
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Check if a ModelBase is valid
		/// </summary>
		/// <param name="modelInstance">Model to check</param>
		/// <returns>True if it is a valid model</returns>
		bool IsValid( ModelBase modelInstance );

		#endregion
	}
}
