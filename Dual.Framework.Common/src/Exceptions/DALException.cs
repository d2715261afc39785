using System;

namespace Dual.Framework.Common.Exceptions
{
    /// <summary>
    /// Representa um erro na camada de acesso a dados.
    /// </summary>
    public class DALException : BaseException
    {
        #region Constructors
        /// <summary>
        /// Inicializa uma instância da classe <see cref="DALException"/>.
        /// </summary>
        public DALException()
            : base()
        {
        }
        /// <summary>
        /// Inicializa uma instância da classe <see cref="DALException"/> com uma mensagem de erro específica.
        /// </summary>
        /// <param name="message">A mensagem que descreve o erro.</param>
        public DALException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Inicializa uma instância da classe <see cref="DALException"/> com uma mensagem de
        /// erro específica e a referência da exceção interna que é a causa desta exceção.
        /// </summary>
        /// <param name="message">A mensagem que descreve o erro.</param>
        /// <param name="innerException">A exceção que é a causa da exceção atual, ou uma referência nula (<see langword="Nothing"/> no Visual Basic) se nenhuma exceção interna for especificada.</param>
        public DALException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
