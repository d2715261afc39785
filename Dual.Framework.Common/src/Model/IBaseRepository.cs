namespace Dual.Framework.Common.Model
{
	/// <summary>
	/// Write operations only. Reads come from IFilterable and IPageable. Create and Update return
	/// the instance as it is after the database write.
	/// </summary>
	public interface IBaseRepository<T> where T : ModelBase
	{
        #region Persistant Operations

        /// <summary>
		/// Create a new registry in database from the instance defined
		/// </summary>
		/// <param name="instance">Instance of registry to create in database</param>
		/// <returns>Instance object after creation in database</returns>
		T Create(T instance);

		/// <summary>
		/// Update a registry from database
		/// </summary>
		/// <param name="instance">Instance with new properties to update registry in database</param>
		/// <returns>Instance object after update in database</returns>
		T Update(T instance);

		/// <summary>
		/// Remove an instance of registry from database
		/// </summary>
		/// <param name="instance">Instance of registry to remove of database</param>
		void Delete(T instance);

		#endregion
	}
}
