using System.Collections.Generic;
using Dual.Framework.Common.Model;

namespace Dual.Framework.Common.Extensions
{
    /// <summary>
    /// Métodos de extensão para acesso a dados
    /// </summary>
    public static class DataExtensions
    {
        /// <summary>
        /// Define os campos a serem preenchidos na consulta
        /// </summary>
        public static IEnumerable<T> Incluir<T>(this IEnumerable<T> source, string propertyName) where T : ModelBase
        {
            return source;
        }


    }
}
