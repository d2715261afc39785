namespace Dual.Framework.Common.Enumerators
{
	/// <summary>
	/// Stores a TrackingInfo state of a value
	/// </summary>
	public enum TrackingInfoEnum
	{
		/// <summary>
		/// Unchanged object
		/// </summary>
		Unchanged,
		/// <summary>
		/// Created object
		/// </summary>
		Created,
		/// <summary>
		/// Updated object
		/// </summary>
		Updated,
		/// <summary>
		/// Deleted object
		/// </summary>
		Deleted
	}
}
