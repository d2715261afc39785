namespace Dual.Framework.Common.Search
{
	/// <summary>
	/// Types of Logical Union to be used in filtering
	/// </summary>
	public enum Union
	{
		/// <summary>
		/// None
		/// </summary>
		_NONE_,
		/// <summary>
		/// Union type "AND"
		/// </summary>
		AND,
		/// <summary>
		/// Union type "OR"
		/// </summary>
		OR
	}

	/// <summary>
	/// Sort Types
	/// </summary>
	public enum OrderType
	{
		/// <summary>
		/// None
		/// </summary>
		_NONE_ = 0,
		/// <summary>
		/// Ascending
		/// </summary>
		ASC,
		/// <summary>
		/// Descending
		/// </summary>
		DESC
	}
}
