/*
 * Maps data-reader rows onto ModelBase objects by writing straight into the non-public backing
 * fields named by each property's DataMappingAttribute. GetProperties builds a type's list of
 * field mappings once and keeps it in the shared CacheResolution store, keyed by the type's simple
 * name. GetOrdinals turns each mapping into a reader column index, and CreateObject fills one
 * object per row from those indexes. FillObject and FillCollection drive this for one row or for
 * all rows, then close the reader.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using Dual.Framework.Common.Model;
using System.Reflection;
using Dual.Framework.Common.Attributes;
using Dual.Framework.Common.Cache;
using System.Data;

namespace Dual.Framework.Common.Extensions
{
    /// <summary>
    /// One column-to-field mapping: the column name, the value used when the column is absent or
    /// null, and the field to write.
    /// </summary>
    public sealed class PropertyMappingInfo
    {
        private string _dataFieldName;
        private object _defaultValue;

        private FieldInfo _fieldInfo;

        internal PropertyMappingInfo()
            : this(string.Empty, null, null)
        { 
        }

        internal PropertyMappingInfo(string dataFieldName, object defaultValue, FieldInfo info)
        {
            this._dataFieldName = dataFieldName;
            this._defaultValue = defaultValue;
            this._fieldInfo = info;
        }

        public string DataFieldName
        {
            get 
            {
                // A null or empty column name falls back to the field's own name and is stored.
                // For example, Storage "_nome" with no Name reads column "_nome".
                if (string.IsNullOrEmpty(this._dataFieldName))
                    this._dataFieldName = this._fieldInfo.Name;
                return this._dataFieldName;
            }
        }

        public object DefaultValue
        {
            get { return this._defaultValue; }
        }

        public FieldInfo FieldInfo
        {
            get { return this._fieldInfo; }
        }
    }

    public static class MappingInfoCache
    {
        internal static List<PropertyMappingInfo> GetCache(string typeName)
        {            
            List<PropertyMappingInfo> mappingCache = null;
            
            try
            {

                // A missing entry that surfaces as KeyNotFoundException becomes null, which tells
                // GetProperties to build the list.
                mappingCache = (List<PropertyMappingInfo>)CacheResolution.Instance[typeName];
            }
            catch (KeyNotFoundException)
            {
            }

            return mappingCache;
        }

        internal static void SetCache(string typeName, List<PropertyMappingInfo> mappingInfoList)
        { 
            CacheResolution.Instance.Add(typeName, mappingInfoList);
        }

        /// <summary>
        /// Removing the entry makes the next mapping of that type rebuild its list by reflection.
        /// </summary>
        public static void ClearCache(string typeName)
        {
            CacheResolution.Instance.Remove(typeName);
        }
    }

    public static class DatabaseExtension
    {       
        private static List<PropertyMappingInfo> LoadPropertyMappingInfo(Type objType)
        {
            List<PropertyMappingInfo> mappingList = new List<PropertyMappingInfo>();
 
            // Only public properties carrying DataMappingAttribute yield entries. Storage is
            // searched among non-public instance fields; a name that matches none leaves FieldInfo
            // null, and CreateObject skips that entry.
            foreach (PropertyInfo pinfo in objType.GetProperties())
            {
                DataMappingAttribute dataMappingAttribute = (DataMappingAttribute)Attribute.GetCustomAttribute(pinfo, typeof(DataMappingAttribute));
                
                if (dataMappingAttribute != null)
                {
                    PropertyMappingInfo mappingInfo = new PropertyMappingInfo(
                        dataMappingAttribute.Name,
                        dataMappingAttribute.DefaultValue,
                        objType.GetField(dataMappingAttribute.Storage, BindingFlags.Instance | BindingFlags.NonPublic));
                    mappingList.Add(mappingInfo);
                }
            }

            return mappingList;
        }

        private static List<PropertyMappingInfo> GetProperties(Type objType)
        {            
            List<PropertyMappingInfo> mappingCache = MappingInfoCache.GetCache(objType.Name);

            if (mappingCache == null)
            {
                mappingCache = LoadPropertyMappingInfo(objType);
                MappingInfoCache.SetCache(objType.Name, mappingCache);
            }

            return mappingCache;            
        }

        public static string GetFieldName<T>(this Database database, string propertyName)
        {
            // The match is on the backing field's name, not the property's. First() throws
            // InvalidOperationException when nothing matches.
            return GetProperties(typeof(T)).Where(pinfo => pinfo.FieldInfo.Name.Equals(propertyName)).Select(pinfo => pinfo.DataFieldName).First();
        }

        private static int[] GetOrdinals(List<PropertyMappingInfo> propMapList, IDataReader dataReader)
        {
            int[] ordinalArray = new int[propMapList.Count];

            if (dataReader != null)
            {
                // Columns are looked up once per reader, not per row. GetOrdinal throws
                // IndexOutOfRangeException for an absent column, which becomes -1; for example,
                // mappings Id, Nome, Extra against columns Id, Nome give [0, 1, -1].
                for (int index = 0; index <= propMapList.Count - 1; index++)
                {
                    ordinalArray[index] = -1;
                    try
                    {
                        ordinalArray[index] = dataReader.GetOrdinal(propMapList[index].DataFieldName);
                    }
                    catch (IndexOutOfRangeException)
                    {
                        ordinalArray[index] = -1;
                    }
                }
            }

            return ordinalArray;
        }

        private static T CreateObject<T>(IDataReader dataReader, List<PropertyMappingInfo> propInfoList, int[] ordinals)
            where T : ModelBase, new()
        {
            T obj = new T();

            for (int index = 0; index <= propInfoList.Count - 1; index++)
            {
                if (propInfoList[index].FieldInfo != null)
                {
                    Type fieldValueType = propInfoList[index].FieldInfo.FieldType;
                    object fieldValue = propInfoList[index].DefaultValue;

                    // The default value stays when the column is absent (-1) or holds DBNull.
                    if (ordinals[index] != -1 && !dataReader.IsDBNull(ordinals[index]))
                        fieldValue = dataReader.GetValue(ordinals[index]);

                    try
                    {
                        // A direct set works when the reader's type fits the field. Any failure
                        // falls through to the conversions below, whose own errors propagate.
                        propInfoList[index].FieldInfo.SetValue(obj, fieldValue);
                    }
                    catch
                    {
                        //Correção para caso a Propriedade seja um enum
                        if (fieldValueType.BaseType.Equals(typeof(Enum)))
                        {
                            // Enum fields parse the value's text, which accepts a member name or a
                            // numeric string such as "2".
                            propInfoList[index].FieldInfo.SetValue(obj, Enum.Parse(fieldValueType, fieldValue.ToString()));
                        }
                        else
                        {
                            // Other types go through Convert.ChangeType; for example, a decimal 5
                            // read for an int field becomes 5.
                            propInfoList[index].FieldInfo.SetValue(obj, Convert.ChangeType(fieldValue, fieldValueType));
                        }
                    }
                }
            }

            return obj;
        }

        public static T FillObject<T>(this Database database, IDataReader dataReader)
            where T : ModelBase, new()
        {
            T obj = default(T);

            try
            {                
                List<PropertyMappingInfo> mappingInfoList = GetProperties(typeof(T));
                int[] ordinalList = GetOrdinals(mappingInfoList, dataReader);
                
                // Only the first row is read; with no rows the result stays default(T), which is
                // null.
                if (dataReader.Read())                    
                    obj = CreateObject<T>(dataReader, mappingInfoList, ordinalList);
            }
            finally
            {
                // The reader is closed and disposed whether mapping succeeded or threw, so callers
                // cannot use it afterwards.
                if (!dataReader.IsClosed)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
            }
            return obj;
        }

        public static IEnumerable<T> FillCollection<T>(this Database database, IDataReader dataReader)
            where T : ModelBase, new()
        {
            List<T> objList = new List<T>();

            try
            {
                List<PropertyMappingInfo> mappingInfoList = GetProperties(typeof(T));
                int[] ordinalList = GetOrdinals(mappingInfoList, dataReader);

                // Each row becomes one object; an empty result gives an empty list.
                while (dataReader.Read())
                    objList.Add(CreateObject<T>(dataReader, mappingInfoList, ordinalList));
            }
            finally
            {
                if (!dataReader.IsClosed)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
            }

            return objList;
        }        
    }
}
