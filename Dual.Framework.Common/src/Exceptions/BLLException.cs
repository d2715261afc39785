using System;

namespace Dual.Framework.Common.Exceptions
{
    /// <summary>
    /// Exception para erros da Camada de Negócio ( BLL )
    /// </summary>
    public class BLLException : BaseException
    {
        /// <summary>
        /// All three constructors pass straight to the matching BaseException overloads.
        /// </summary>
        public BLLException()
        { 
        }

        public BLLException(String message) : base(message) 
        {
        }

        public BLLException(string message, Exception innerException) : base( message, innerException ) 
        {
        }
    }
}
