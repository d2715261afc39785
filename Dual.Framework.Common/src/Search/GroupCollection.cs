using System;
using System.Collections.Generic;
using Dual.Framework.Common.Model;

namespace Dual.Framework.Common.Search {
    /*******************************************************************
     * GroupCollection
     *                                           
     * NOTE: This class is used to collect/manage 
     * GroupInfo Objects, In other words, 
     * this class contains your filters.     
     *								
     **********************************************************************/
    public class GroupCollection : System.Collections.CollectionBase, IFilterBase, ICloneable {

        /// <summary>
        /// Filters in order; each GroupInfo renders its own clause.
        /// </summary>
        public  GroupInfo this[int index] {
            get {
                return (GroupInfo)List[index];
            }
            set {
                List[index] = value;
            }
        }

        public  int Add(GroupInfo value) {
            return ( List.Add(value) );
        }

        public  int IndexOf(GroupInfo value) {
            return ( List.IndexOf(value) );
        }

        public  void Insert(int index, GroupInfo value) {
            List.Insert(index, value);
        }

        public  void Remove(GroupInfo value) {
            List.Remove(value);
        }

        public  bool Contains(GroupInfo value) {
            return ( List.Contains(value) );
        }

        public override string ToString()
        {
            string where_clause = string.Empty;

            foreach (GroupInfo g in this)
            {
                // Groups are concatenated as they render, with no separator added here.
                where_clause += g.ToString();
            }

            // An empty result or a lone "()" means no filter, so no WHERE is emitted.
            if (!string.IsNullOrEmpty(where_clause) && where_clause != "()")
                return "WHERE " + where_clause;
            else
                return string.Empty;

        }

        /// <summary>
        /// Informa qual a tabela correspondente ao modelo
        /// ela é utilizada para definir os campos de pesquisa,
        /// a exceção serve para pegar campos que fisicamente
        /// estão em outras tabelas e não na da classe;
        /// Atenção: É REQUERIDO QUE AS TABELAS TENHAM ALIAS (As) EXCLUSIVO;
        /// a tabela da classe que sera passada por parametro deve ser a demais que NÃO possuem
        /// exceção
        /// </summary>
        public void DefineTables(string table, Dictionary<string, string> exceptions)
        {
            // Prefixes every DataField with a table alias; calling it twice prefixes twice.
            foreach (GroupInfo g in this)
            {
                foreach (FilterInfo f in g.Filters)
                {
                    // Exceptions map a field to the alias of the table that actually holds it.
                    if (exceptions != null && exceptions.ContainsKey(f.Filter.DataField))
                        f.Filter.DataField = string.Format("{0}.{1}", exceptions[f.Filter.DataField], f.Filter.DataField);
                    else
                        f.Filter.DataField = string.Format("{0}.{1}", table, f.Filter.DataField);
                }
            }
            
               
        }
        public GroupCollection Clone()
        {
            return ((ICloneable)this).Clone() as GroupCollection;
        }

#region ICloneable Members
        object ICloneable.Clone()
        {
            // Groups are cloned one by one, so the copy can be prefixed by DefineTables without
            // touching the original.
            GroupCollection _groupCollec = new GroupCollection();
            foreach (GroupInfo item in this)
                _groupCollec.Add(item.Clone() as GroupInfo);

            return _groupCollec;

        }

#endregion
    }//End GroupCollection Class
}//End NameSpace Definition
