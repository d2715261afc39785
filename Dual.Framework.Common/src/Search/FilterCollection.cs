using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Dual.Framework.Common.Model;

namespace Dual.Framework.Common.Search
{
    /// <summary>
    ///   Representa um grupo de campos de busca simples (SearchInfo).
    /// </summary>
    public class FilterCollection : CollectionBase, IFilterBase
    {
        #region Public indexers
        /// <summary>
        ///   Obtém ou define o <see cref="FilterInfo"/> na posição especificada na coleção.
        /// </summary>
        /// <value></value>
        public FilterInfo this[int index]
        {
            // Items come back through a cast. An object of another type added through the
            // non-generic IList interface throws InvalidCastException here and in ToString.
            get { return (FilterInfo)this.List[index]; }
            set { this.List[index] = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        ///   Adiciona um <see cref="FilterInfo"/> na coleção.
        /// </summary>
        /// <param name="value"> </param>
        /// <returns> </returns>
        public int Add(FilterInfo value)
        {
            // Returns the zero-based position where the value was stored.
            return this.List.Add(value);
        }
        /// <summary>
        ///   Pesquisa a posição de um <see cref="FilterInfo"/> na coleção.
        /// </summary>
        /// <param name="value"> </param>
        /// <returns> </returns>
        public int IndexOf(FilterInfo value)
        {
            // Matching uses the items' Equals, and the result is -1 when the value is absent.
            return this.List.IndexOf(value);
        }
        /// <summary>
        ///   Insere um <see cref="FilterInfo"/> na coleção.
        /// </summary>
        /// <param name="index"> </param>
        /// <param name="value"> </param>
        public void Insert(int index, FilterInfo value)
        {
            this.List.Insert(index, value);
        }
        /// <summary>
        ///   Remove um <see cref="FilterInfo"/> da coleção.
        /// </summary>
        /// <param name="value"> </param>
        public void Remove(FilterInfo value)
        {
            // Removing a value that is not in the collection throws ArgumentException rather than
            // doing nothing.
            this.List.Remove(value);
        }
        /// <summary>
        ///   Verifica se um <see cref="FilterInfo"/> existe na coleção.
        /// </summary>
        /// <param name="value"> </param>
        /// <returns> </returns>
        public bool Contains(FilterInfo value)
        {
            return this.List.Contains(value);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            string buffer = string.Empty;
            foreach (FilterInfo group in this)
            {
                // Parts are joined with no separator, and an empty collection yields an empty
                // string.
                buffer += group.ToString();
            }
            return buffer;
        }
        #endregion
    }
}
