using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Dual.Framework.Common.Attributes;

namespace Dual.Framework.Common.Model
{
    /// <summary>
    /// Fornece auxílio à estrutura básica de um modelo
    /// </summary>
    public static class ModelReflection<T> where T : ModelBase
    {
        /// <summary>
        /// Obtem uma lista de nomes de campos e seus respectivos textos de exibição;
        /// Observação: o campo que não possuir o textos de exibição (DisplayText) será obtido 
        /// do nome do próprio campo
        /// </summary>
        public static Dictionary<string, string> GetDisplayTexts()
        {
            // Keys are the property names of T; a name maps to itself when it has no DisplayText
            // attribute or an empty one.
            Dictionary<string, string> _propertiesName = new Dictionary<string, string>();

            // obtem todos os campos de Dominio
            PropertyInfo[] _properties = typeof(T).GetProperties();

            foreach (PropertyInfo _property in _properties)
            {
                // Single() below throws if a property carries more than one DisplayTextAttribute.
                if (_property.GetCustomAttributes(typeof(DisplayTextAttribute), true).Count() > 0)
                {
                    _propertiesName.Add(_property.Name,
                       ((DisplayTextAttribute)_property.GetCustomAttributes(typeof(DisplayTextAttribute), true).Single()).DisplayName);

                    // An empty or null DisplayName falls back to the property name, so every value
                    // is non-empty.
                    if (String.IsNullOrEmpty(_propertiesName[_property.Name]))
                        _propertiesName[_property.Name] = _property.Name;
                }
                else
                {
                    _propertiesName.Add(_property.Name, _property.Name);
                }

            }

            return _propertiesName;
        }


        /// <summary>
        /// Obtém o texto de exibição de acordo com o nome do campo correspondente
        /// </summary>
        /// <param name="propertyName">Nome da propriedade</param>
        /// <returns>Texto de exibição</returns>
        public static string GetDisplayText(string propertyName)
        {
            // obtem todos os campos de Dominio
            PropertyInfo[] _properties = typeof(T).GetProperties();

            string _text = null;

            // SingleOrDefault gives null for an unknown name, and the next line then throws
            // NullReferenceException.
            PropertyInfo _property = _properties.SingleOrDefault(p => p.Name == propertyName);

            if (_property.GetCustomAttributes(typeof(DisplayTextAttribute), true).Count() > 0)
            {
                _text = ((DisplayTextAttribute)_property.GetCustomAttributes(typeof(DisplayTextAttribute), true).Single()).DisplayName;
            }

            // A missing attribute and an empty DisplayName both return the property name
            // unchanged.
            if (string.IsNullOrEmpty(_text))
                return propertyName;

            return _text;

        }


        /// <summary>
        /// Obtém o texto de exibição de acordo com o nome do campo correspondente
        /// </summary>
        /// <param name="propertyName">Nome da propriedade</param>
        /// <returns>Mensagem de erro</returns>
        public static string GetErrorMessage(string propertyName)
        {
            // obtem todos os campos de Dominio
            PropertyInfo[] _properties = typeof(T).GetProperties();

            string _text = null;

            // An unknown property name leaves this null and the attribute lookup below throws.
            PropertyInfo _property = _properties.SingleOrDefault(p => p.Name == propertyName);

            if (_property.GetCustomAttributes(typeof(RequiredValidatorAttribute), true).Count() > 0)
            {
                _text = ((RequiredValidatorAttribute)_property.GetCustomAttributes(typeof(RequiredValidatorAttribute), true).Single()).MessageTemplateResourceName;
            }

            // Returns the property name, not a message, when there is no RequiredValidator or its
            // resource name is empty.
            if (string.IsNullOrEmpty(_text))
                return propertyName;

            return _text;
        }


        /// <summary>
        /// Obtem uma lista de nomes de campos e seus respectivos textos de exibição
        /// pertencentes à chave primária;
        /// Observação: o campo que não possuir o textos de exibição (DisplayText) será obtido 
        /// do nome do próprio campo; le parametro refere se a identificar se a chave esta preenchida
        /// como chave primaria ou nao
        /// </summary>
        public static Dictionary<string, string> GetDisplayTexts(bool isPrimaryKey)
        {
            Dictionary<string, string> _propertiesName = new Dictionary<string, string>();

            // obtem todos os campos de Dominio
            PropertyInfo[] _properties = typeof(T).GetProperties();

            // Properties without DataMapping are no key, so they are included only when isPrimaryKey
            // is false; mapped ones only when their IsPrimaryKey matches.
            foreach (PropertyInfo _property in _properties)
            {
                object[] _attrs = _property.GetCustomAttributes(typeof(DataMappingAttribute), true);
                if (_attrs.Count() > 0)
                {
                    DataMappingAttribute _attr = (DataMappingAttribute)_attrs[0];
                    if (_attr.IsPrimaryKey != isPrimaryKey)
                        continue;

                    // A mapped property must also carry exactly one DisplayTextAttribute,
                    // otherwise Single() throws.
                    _propertiesName.Add(_property.Name,

                       ((DisplayTextAttribute)
                       (_property.GetCustomAttributes(typeof(DisplayTextAttribute), true).Single()))
                       .DisplayName);

                    if (String.IsNullOrEmpty(_propertiesName[_property.Name]))
                        _propertiesName[_property.Name] = _property.Name;
                }
                else if (!isPrimaryKey)
                {
                    _propertiesName.Add(_property.Name, _property.Name);
                }
            }

            return _propertiesName;
        }


        /// <summary>
        /// Obtem o texto de exibição da classe atual
        /// </summary>
        public static string GetModelDisplayText()
        {
            // Only the first DisplayTextAttribute is used; the type name is the fallback.
            object[] _attrs = typeof(T).GetCustomAttributes(typeof(DisplayTextAttribute), true);

            if (_attrs.Count() > 0)
                return ((DisplayTextAttribute)_attrs[0]).DisplayName;

            return typeof(T).Name;
        }

        /// <summary>
        /// Obtém a lista de campos que podem ser usados em filtros
        /// </summary>
        public static Dictionary<string, string> GetFilteringItems()
        {
            // Unlike GetDisplayTexts, properties without DisplayText are left out rather than
            // named by themselves.
            Dictionary<string, string> _result =
                new Dictionary<string, string>();

            // obtem todos os campos de Dominio
            PropertyInfo[] _properties = typeof(T).GetProperties();

            foreach (PropertyInfo _property in _properties)
            {
                // Properties marked ScaffoldColumn are never offered as filters, whatever its
                // value.
                if (_property.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.ScaffoldColumnAttribute), false).Count() > 0)
                {
                    continue;
                }

                object[] _attrs =
                    _property.GetCustomAttributes(typeof(DataMappingAttribute), false);

                // ntext columns are skipped because they cannot be compared with = or LIKE in SQL.
                if (_attrs.Count() > 0 &&
                      ((DataMappingAttribute)
                        _property.GetCustomAttributes(typeof(DataMappingAttribute), false).Single()
                      ).DbType == "ntext")
                {
                    continue;
                }

                // Matches on the CLR type name only, so Nullable<int> ("Nullable`1") and enums
                // fall to default and are skipped. Single is the float type, which the search
                // calls "Float".
                switch (_property.PropertyType.Name)
                {
                    case "Int32":
                    case "Int64":
                    case "Int16":
                    case "DateTime":
                    case "Decimal":
                    case "Float":
                    case "Single":
                    case "String":
                    case "Char":
                    case "Boolean":
                        break;
                    default:
                        continue;
                }

                // The check uses inherit false but the read uses inherit true; both see the same
                // attribute on a declared property.
                if (_property.GetCustomAttributes(typeof(DisplayTextAttribute), false).Count() > 0)
                {
                    _result.Add(_property.Name,
                                    ((DisplayTextAttribute)_property.GetCustomAttributes(typeof(DisplayTextAttribute), true).
                                    Single()).DisplayName);
                }

            }

            return _result;

        }

        /// <summary>
        /// Obtém o tipo de dado e o critério de comparação usados para filtrar o campo
        /// </summary>
        public static void GetFilterParameters(string field, out string dataType, out string criteria)
        {

            dataType = null;
            criteria = null;

            // obtem todos os campos de Dominio
            PropertyInfo _property = typeof(T).GetProperty(field);

            if (_property == null)
                return;

            dataType = _property.PropertyType == typeof(float) ? "Float" : _property.PropertyType.Name;

            // Strings are compared with LIKE, every other type, including unknown ones, with =.
            criteria = dataType == "String" ? "LIKE" : "=";
        }

    }
}
