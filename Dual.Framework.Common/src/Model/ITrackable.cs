using Dual.Framework.Common.Enumerators;

namespace Dual.Framework.Common.Model
{
	/// <summary>
	/// Base interface to store the state of an entity
	/// </summary>
	public interface ITrackable
	{
		#region Properties

		/// <summary>
		/// Get or Set a TrackingInfoEnum state
		/// </summary>
		TrackingInfoEnum TrackingState 
        { 
            // The setter lets callers mark an entity Created, Updated or Deleted.
            get; 
            set; 
        }


		#endregion
	}
}
