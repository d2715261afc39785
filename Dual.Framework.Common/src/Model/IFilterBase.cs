/*
 * Interface whose sole ToString member is satisfied by Object's public ToString.
 */
namespace Dual.Framework.Common.Model
{
    public interface IFilterBase
    {
        #region Methods

        string ToString();

        #endregion


    }
}
