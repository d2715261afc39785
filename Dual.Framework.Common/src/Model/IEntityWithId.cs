namespace Dual.Framework.Common.Model
{
    /// <summary>
    /// Integer key plus a byte-array version compared during concurrent updates.
    /// </summary>
    public interface IEntityWithId
    {
        #region Properties

        /// <summary>
        /// Identificador da entidade
        /// </summary>
        int Identificador
        {
            get;
            set;
        }

        /// <summary>
        /// Esta propriedade é utilizada para controle de concorrência
        /// </summary>
        byte[] Versao
        {
            get;
            set;
        }

        #endregion
    }
}
