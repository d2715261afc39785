using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using Dual.Framework.Common.Model;
using Dual.Framework.Common.Attributes;

namespace Dual.Framework.Common.Extensions
{
    /// <summary>
    /// Faz extensão de conversão do modelo para alguns componentes
    /// </summary>
    public static class ModelExtension
    {

        /// <summary>
        /// Converte os campos obtidos ToList em um ModelList
        /// </summary>
        public static ModelList<TSource> ToModelList<TSource>(this IEnumerable<TSource> source) where TSource : ModelBase
        {
            // Checked eagerly since this method is not an iterator.
            if (source == null) throw new ArgumentNullException("source");

            return new ModelList<TSource>(source);
        }

        /// <summary>
        /// Converte os campos da classe em MSourceCombo
        /// </summary>
        public static IEnumerable<MSourceCombo> ToMSourceCombo<TSource>(this IEnumerable<TSource> source)
        {
            // Because this is an iterator, the null check runs only on the first enumeration, not
            // at call time.
            if (source == null) throw new ArgumentNullException("source");


            foreach (var item in source)
            {
                var _item = new MSourceCombo();

                PropertyInfo[] _properties = item.GetType().GetProperties();
                foreach (PropertyInfo _property in _properties)
                {
                    Attribute[] attributes = Attribute.GetCustomAttributes(_property);
                    foreach (Attribute attribute in attributes)
                    {
                        // Exact type match, so subclasses of these attributes are ignored.
                        if (attribute.GetType() == typeof(CodeModeloToComboAttribute))
                            _item.Identificador = Convert.ToInt32(_property.GetValue(item, null));
                        else if (attribute.GetType() == typeof(NameModeloToComboAttribute))
                            _item.Nome = Convert.ToString(_property.GetValue(item, null));
                    }
                }

                // Properties without either attribute leave Identificador at 0 and Nome null.
                yield return _item;
            }            
        }

        /// <summary>
        /// Converte os campos da classe em DataSet.
        /// </summary>
        /// <typeparam name="T">Entidade que sera usada</typeparam>
        /// <param name="collection">Uma função generica de IEnumerable que contenha os dados da entidade</param>
        /// <param name="dataTableName">O nome da tabela que sera usada</param>
        /// <returns>O conjunto retornado sera um conjunto de dados DataSet que podera ser implementado em visão.</returns>
        public static DataSet ToDataSet<T>(this IEnumerable<T> collection, string dataTableName)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");
            if (String.IsNullOrEmpty(dataTableName))
                throw new ArgumentNullException("dataTableName");

            // The DataSet is always named "NewDataSet" and holds the single table.
            return new DataSet("NewDataSet") { Tables = { ToDataTable(dataTableName, collection) } };
        }


        public static DataTable ToDataTable<T>(string tableName, IEnumerable<T> collection)
        {
            // Columns come from the static type T, so derived-type properties of items are not
            // included.
            PropertyInfo[] properties = typeof(T).GetProperties();
            DataTable dataTable = CreateDataTable<T>(tableName, collection, properties);
            var enumerator = collection.GetEnumerator();
            while (enumerator.MoveNext())
                dataTable.Rows.Add(FillDataRow(dataTable.NewRow(), enumerator.Current, properties));
            return dataTable;
        }
        static DataRow FillDataRow<T>(DataRow dataRow, T item, PropertyInfo[] properties)
        {
            foreach (PropertyInfo property in properties)
                dataRow[property.Name] = property.GetValue(item, null);
            return dataRow;
        }
        static DataTable CreateDataTable<T>(string tableName, IEnumerable<T> collection, PropertyInfo[] properties)
        {
            DataTable datatable = new DataTable(tableName);
            foreach (PropertyInfo property in properties)
                datatable.Columns.Add(property.Name);
            return datatable;
        }

    }
}
