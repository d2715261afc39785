using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Dual.Framework.Common.Search
{
    /// <summary>
    /// Objeto que representa uma linha de campo de busca no formmulario do Search do Dual.Framework.
    /// </summary>
    [Serializable()]
    public class SearchInfo : ICloneable
    {
        #region Regular Expressions
        /// <summary>
        /// Expressão Regular para número
        /// </summary>
        public const string numberRegEx = @"(\-)?[0-9]+";
            /// <summary>
        /// Expressão Regular para decimal
        /// </summary>
        public const string decimalRegEx = @"([0-9]{1,3}\.)?[0-9]+\,[0-9]{1,2}";
        /// <summary>
        /// Expressão Regular para data no formato MM/dd/yyyy ou yyyy-MM-dd
        /// e opcionalmente, hora decimal no formato HH:mm:ss
        /// </summary>
        public const string dateRegEx = @"(([0-9]{1,2}\/[0-9]{1,2}\/[0-9]{4})|([0-9]{4}\-[0-9]{2}\-[0-9]{2}))(\s[0-9]{2}\:[0-9]{2}\:[0-9]{2})?";
        /// <summary>
        /// Expressão Regular para caracteres
        /// </summary>
        public const string characterRegEx = @"[A-Za-z0-9_çÇãÃõÕáÁéÉíÍóÓúÚâÂêÊîÎôÔûÛ\&\-]+";
        public const string punctuationRegEx = @"[\'\""]+";
        /// <summary>
        /// Unlike the other patterns this one is anchored. The whole text must be one of these
        /// words, in lowercase only, with optional spaces around it. So "TRUE" fails and " true "
        /// passes.
        /// </summary>
        public const string boolRegEx = @"^\s*(true|false|0|1|verdadeiro|falso)\s*$";
        #endregion

        #region Private members

        /// <summary>
        /// Setters store raw values, and nothing is checked until GetWhereStatement runs.
        /// </summary>
        private string searchText;
        private string dataField;
        private string displayName;
        private string criteria;
        private string dataType;
        #endregion

        #region Public properties
        /// <summary>
        /// Obtém ou define o texto de busca a ser pesquisado.
        /// </summary>
        public string SearchText
        {
            get { return searchText; }
            set { searchText = value; }
        }
        /// <summary>
        /// Obtém ou define o campo que é considerado na pesquisa.
        /// </summary>
        public string DataField
        {
            get { return dataField; }
            set { dataField = value; }
        }
        /// <summary>
        /// Obtém ou define o nome de apresentação na pesquisa.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        /// <summary>
        /// Obtém ou define o critério a ser utilizado na busca dos valores pertinentes.
        /// </summary>
        public string Criteria
        {
            get { return criteria; }
            set { criteria = value; }
        }
        /// <summary>
        /// Obtém ou define o tipo de dado do campo.
        /// </summary>
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Validate if DataType correspond with Criteria
        /// </summary>
        /// <param name="searchInfo">SearchInfo to validate</param>
        /// <returns>true if validate else false</returns>
        private static bool ValidateCriteria(SearchInfo searchInfo)
        {
            // is a special case, can be in any dataType
            if (((searchInfo.criteria.ToUpper() == "IS") || (searchInfo.criteria.ToUpper() == "IS NOT")) && (searchInfo.searchText.ToUpper() == "NULL")) 
                return true;

            // Types not listed here, including any unknown name, fall through and fail.
            switch (searchInfo.DataType)
            {
                case "Boolean": if (((searchInfo.Criteria == "=") || (searchInfo.Criteria == "<>")))
                                    return true;
                                break;
                case "Int32":
                case "Int64":
                case "Int16":
                case "DateTime":
                case "Decimal":
                case "Float":   if (((searchInfo.Criteria == "=") || (searchInfo.Criteria == "<>") || (searchInfo.Criteria == ">") ||
                                     (searchInfo.Criteria == ">=") || (searchInfo.Criteria == "<") || (searchInfo.Criteria == "<=")))
                                    return true;
                                break;
                case "String": 
                case "Char" :   if (((searchInfo.Criteria == "LIKE") || (searchInfo.Criteria == "NOT LIKE") || (searchInfo.Criteria == "=") ||
                                     (searchInfo.Criteria == "<>")))
                                    return true;
                                break;
            }
            return false;
        }
        /// <summary>
        /// Validate if DataType correspond with SearchText
        /// </summary>
        /// <param name="searchInfo">SearchInfo to validate</param>
        /// <returns>true if validate else false</returns>
        private static bool ValidateSearchText(SearchInfo searchInfo)
        {
            // Stays false for any DataType not in the switch, so unknown types never validate.
            bool isValid = false;

            // is a special case, can be in any dataType
            if (((searchInfo.criteria.ToUpper() == "IS") || (searchInfo.criteria.ToUpper() == "IS NOT")) && (searchInfo.searchText.ToUpper() == "NULL"))
                isValid = true;
            else
            {
                // The number and date patterns may match only part of the text, so the text must
                // also parse as GetWhereStatement parses it.
                switch (searchInfo.DataType)
                {
                    // The decimal pattern check turns away text such as "1,5", which the number
                    // pattern alone would accept.
                    case "Int32": isValid = Regex.IsMatch(searchInfo.searchText, numberRegEx) && !Regex.IsMatch(searchInfo.searchText, decimalRegEx)
                            && long.TryParse(searchInfo.searchText, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
                        break;
                    case "Int64": isValid = Regex.IsMatch(searchInfo.searchText, numberRegEx) && !Regex.IsMatch(searchInfo.searchText, decimalRegEx)
                            && long.TryParse(searchInfo.searchText, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
                        break;
                    case "Int16": isValid = Regex.IsMatch(searchInfo.searchText, numberRegEx) && !Regex.IsMatch(searchInfo.searchText, decimalRegEx)
                            && long.TryParse(searchInfo.searchText, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
                        break;
                    // This check and the parse that builds the statement both use the current
                    // culture, so they agree on what a date like 01/03/2006 means. Keep the two in
                    // step.
                    case "DateTime": isValid = Regex.IsMatch(searchInfo.searchText, dateRegEx) && DateTime.TryParse(searchInfo.searchText, out _);
                        break;
                    // The pattern needs a comma and one or two decimals. So "10" is rejected for
                    // Decimal and Float, while "10,5" passes.
                    case "Decimal": isValid = Regex.IsMatch(searchInfo.searchText, decimalRegEx)
                            && decimal.TryParse(searchInfo.searchText, NumberStyles.Number, new CultureInfo("pt-BR"), out _);
                        break;
                    case "Float": isValid = Regex.IsMatch(searchInfo.searchText, decimalRegEx)
                            && decimal.TryParse(searchInfo.searchText, NumberStyles.Number, new CultureInfo("pt-BR"), out _);
                        break;
                    // Text with a single or double quote fails the punctuation check, so String or
                    // Char text that passes holds no quote.
                    case "String": isValid = Regex.IsMatch(searchInfo.searchText, characterRegEx) && !Regex.IsMatch(searchInfo.searchText, punctuationRegEx);
                        break;
                    case "Char": isValid = Regex.IsMatch(searchInfo.searchText, characterRegEx) && !Regex.IsMatch(searchInfo.searchText, punctuationRegEx);
                        break;
                    case "Boolean": isValid = Regex.IsMatch(searchInfo.searchText, boolRegEx);
                        break;
                }
            }

            return isValid;
        }
        #endregion

        #region Public static methods
        /// <summary>
        /// Obtém uma lista com os nomes dos critérios e seus respectivos valores.
        /// </summary>
        /// <param name="sqlDataType">The data type.</param>
        /// <returns></returns>
        public static IList<NameValue> GetCriterias(string sqlDataType)
		{
			// A new list is built on each call, so callers may change it freely.
			IList<NameValue> list = new List<NameValue>();

			// Values here must stay within those ValidateCriteria accepts, or GetWhereStatement
			// throws. Any type not listed, Boolean among them, gets an empty list.
			switch (sqlDataType)
			{
				case "Int32":
                    list.Add(new NameValue("Igual a", "="));
				    list.Add(new NameValue("Diferente de", "<>"));
					list.Add(new NameValue("Maior que", ">"));
					list.Add(new NameValue("Maior ou igual a", ">="));
					list.Add(new NameValue("Menor que", "<"));
					list.Add(new NameValue("Menor ou igual a", "<="));
					break;
				case "Int64":
                    list.Add(new NameValue("Igual a", "="));
				    list.Add(new NameValue("Diferente de", "<>"));
					list.Add(new NameValue("Maior que", ">"));
					list.Add(new NameValue("Maior ou igual a", ">="));
					list.Add(new NameValue("Menor que", "<"));
					list.Add(new NameValue("Menor ou igual a", "<="));
					break;
				case "Int16":
                    list.Add(new NameValue("Igual a", "="));
				    list.Add(new NameValue("Diferente de", "<>"));
					list.Add(new NameValue("Maior que", ">"));
					list.Add(new NameValue("Maior ou igual a", ">="));
					list.Add(new NameValue("Menor que", "<"));
					list.Add(new NameValue("Menor ou igual a", "<="));
					break;
				case "DateTime":
                    list.Add(new NameValue("Igual a", "="));
				    list.Add(new NameValue("Diferente de", "<>"));
					list.Add(new NameValue("Maior que", ">"));
					list.Add(new NameValue("Maior ou igual a", ">="));
					list.Add(new NameValue("Menor que", "<"));
					list.Add(new NameValue("Menor ou igual a", "<="));
					break;
                case "Decimal":
                    list.Add(new NameValue("Igual a", "="));
				    list.Add(new NameValue("Diferente de", "<>"));
					list.Add(new NameValue("Maior que", ">"));
					list.Add(new NameValue("Maior ou igual a", ">="));
					list.Add(new NameValue("Menor que", "<"));
					list.Add(new NameValue("Menor ou igual a", "<="));
					break;
                case "Float":
                    list.Add(new NameValue("Igual a", "="));
				    list.Add(new NameValue("Diferente de", "<>"));
					list.Add(new NameValue("Maior que", ">"));
					list.Add(new NameValue("Maior ou igual a", ">="));
					list.Add(new NameValue("Menor que", "<"));
					list.Add(new NameValue("Menor ou igual a", "<="));
					break;
				case "String":
				    list.Add(new NameValue("Contendo", "LIKE"));
					list.Add(new NameValue("Não Contendo", "NOT LIKE"));
					list.Add(new NameValue("Igual a", "="));
					list.Add(new NameValue("Diferente de", "<>"));
					break;
				case "Char":
				    list.Add(new NameValue("Contendo", "LIKE"));
					list.Add(new NameValue("Não Contendo", "NOT LIKE"));
					list.Add(new NameValue("Igual a", "="));
					list.Add(new NameValue("Diferente de", "<>"));
					break;
			}
			return list;
		}
        /// <summary>
        /// Get a where statement whithout where keyword.
        /// </summary>
        /// <param name="searchInfo">SearchInfo to parse</param>
        /// <returns>A where statement whithout where keyword Ex.: [Quantidade] &gt;= '5'</returns>
        public static string GetWhereStatement(SearchInfo searchInfo)
        {
            // Empty or null text gives null, meaning no condition, and callers must handle a null
            // result.
            if (string.IsNullOrEmpty(searchInfo.searchText))
                return null;

            // Example: DataField "Quantidade", Criteria ">=", DataType "Int32" and text "5" give
            // "Quantidade >= 5". Field and criteria are copied as given.
            string strWhere = string.Empty;
            // campo a ser pesquisado
            strWhere += searchInfo.DataField;
            strWhere += " ";
            // critério a ser utilizado
            strWhere += searchInfo.Criteria;
            strWhere += " ";

            // is a special case, can be in any dataType
            if (((searchInfo.criteria.ToUpper() == "IS") || (searchInfo.criteria.ToUpper() == "IS NOT")) && (searchInfo.searchText.ToUpper() == "NULL"))
            {
                strWhere += "NULL";
            }
            else
            {
                // Criteria is checked before the text, so when both are wrong the error names the
                // criteria.
                if (!ValidateCriteria(searchInfo))
                    throw new ApplicationException("Expressão de Critério incompatível com o Tipo de Dado do campo");
                if (!ValidateSearchText(searchInfo))
                    throw new ApplicationException("Texto de Busca incompatível com o Tipo de Dado do campo");

                // DataType is compared case-sensitively here and below, so names must match
                // exactly, e.g. "DateTime".
                if (searchInfo.DataType == "DateTime")
                {
                    // uma data não pode ser passada com aspas (simples '01/03/2006')
                    // a forma correta de formatar uma data é como o exemplo: '2006-03-01 15:15:01'
                    DateTime dateFormat = DateTime.Parse(searchInfo.SearchText);
                    strWhere += string.Format("'{0}'", dateFormat.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else if ((searchInfo.DataType == "String") || (searchInfo.DataType == "Char")) 
                {
                    // para buscas por textos são utilizadas aspas e com uso do critério LIKE com o searchText sendo wrappeado
                    // e seus curingas ([, % e _) escapados
                    if (searchInfo.Criteria.Contains("LIKE"))
                        strWhere += string.Format("'%{0}%'", searchInfo.SearchText.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]"));
                    else
                        strWhere += string.Format("'{0}'", searchInfo.SearchText);
                }
                else if ((searchInfo.DataType == "Decimal") || (searchInfo.DataType == "Float")) 
                {
                    // busca por valores decimais, como não dá pra definit esse tipo de Dado no banco [Decimal], temos
                    // que fazer a conversão, formato pt-BR(1.00,00) para SQL(1000.00)
                    // também nunca pode ser utilizado as aspas para representar o número
                    strWhere += decimal.Parse(searchInfo.SearchText, NumberStyles.Number, new CultureInfo("pt-BR")).ToString(CultureInfo.InvariantCulture);
                }
                else if (searchInfo.dataType == "Boolean") 
                {
                    // Validation has already limited the trimmed text to these six values, so one
                    // of the two branches always appends.
                    if ((searchInfo.searchText.Trim() == "true") || (searchInfo.searchText.Trim() == "1") || (searchInfo.searchText.Trim() == "verdadeiro")) 
                        strWhere += "1";
                    else if ((searchInfo.searchText.Trim() == "false") || (searchInfo.searchText.Trim() == "0") || (searchInfo.searchText.Trim() == "falso")) 
                        strWhere += "0";
                }
                else
                    strWhere += long.Parse(searchInfo.SearchText, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            return strWhere;
        }

        /// <summary>
        /// Gets the string representation of searchInfo
        /// </summary>
        /// <returns>A string representation of SearchInfo.</returns>
        public override string ToString()
        {
            // Null fields become empty strings in the joined text, so a round trip through Parse
            // returns "" where null was.
            string[] searchInfo = { searchText, dataField, displayName, criteria, dataType};
            // U+00A0 is the separator Parse splits on, and changing it breaks reading strings
            // already stored.
            return String.Join("\u00A0", searchInfo);
        }

        /// <summary>
        /// The reverse operation of ToString of this class. Attempts to convert a string that ToString() has generated
        /// back into the object that generate the string.
        /// </summary>
        /// <param name="str">The string to try parse to SearchInfo</param>
        /// <returns>A SearchInfo that the string represents.</returns>
        public static SearchInfo Parse(string str)
        {
            if(string.IsNullOrEmpty(str))
                throw new ArgumentException("Invalid Value for 'str' Parameter","str");

            // A field that itself holds a no-break space splits into more than five parts and
            // fails the length check.
            string[] searchInfoParts = str.Split('\u00A0');
            // This is checked apart from the length, so text with no separator at all gets its own
            // message.
            if(str.IndexOf("\u00A0") == -1)
                throw new System.FormatException("A string informada não contem um SearchInfo");
            if(searchInfoParts.Length != 5)
                throw new System.FormatException("A string informada não pode ser convertida");

            return new SearchInfo(searchInfoParts[0],searchInfoParts[1],
                searchInfoParts[2],searchInfoParts[3],searchInfoParts[4]);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // A null field hashes as an empty one, without changing the field.
            return (this.searchText ?? string.Empty).GetHashCode() ^ (this.dataField ?? string.Empty).GetHashCode() ^
                (this.displayName ?? string.Empty).GetHashCode() ^ (this.criteria ?? string.Empty).GetHashCode() ^
                (this.dataType ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // All fields are strings, so this shallow copy shares nothing that can be changed
            // through the original.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Gets a <see cref="GroupCollection"/> this SearchInfo.
        /// </summary>
        /// <returns>A <see cref="GroupCollection"/> that represents this SearchInfo.</returns>
        public GroupCollection ToGroupCollection()
        {
            GroupCollection coll = new GroupCollection();

            coll.Add(new GroupInfo());
            coll[0].Filters = new FilterCollection();
            coll[0].Filters.Add(new FilterInfo());
            // The filter gets a copy, so later changes to this instance do not reach the returned
            // collection.
            coll[0].Filters[0].Filter = this.Clone() as SearchInfo;

            return coll;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        public SearchInfo()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="field">The data field.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="dataType">The data type.</param>
        public SearchInfo(string searchText, string field, string displayName, string criteria, string dataType)
        {
            // The Type overloads chain here with the type's short name, e.g. typeof(int) gives
            // "Int32", the form the switches compare against.
            this.searchText = searchText;
            this.dataField = field;
            this.displayName = displayName;
            this.criteria = criteria;
            this.dataType = dataType;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="field">The data field.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="dataType">The data type.</param>
        public SearchInfo(string searchText, string field, string criteria, string dataType)
            : this(searchText, field, null, criteria, dataType)
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="field">The data field.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="dataType">The data type.</param>
        public SearchInfo(object searchText, string field, string displayName, string criteria, string dataType)
            : this(searchText.ToString(), field, displayName, criteria, dataType)
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="field">The data field.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="dataType">The data type.</param>
        public SearchInfo(object searchText, string field, string criteria, string dataType)
            : this(searchText.ToString(), field, null, criteria, dataType)
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="field">The data field.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="dataType">The data type.</param>
        public SearchInfo(string searchText, string field, string displayName, string criteria, Type dataType)
            : this(searchText.ToString(), field, displayName, criteria, dataType.UnderlyingSystemType.Name)
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="field">The data field.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="dataType">The data type.</param>
        public SearchInfo(string searchText, string field, string criteria, Type dataType)
            : this(searchText, field, null, criteria, dataType.UnderlyingSystemType.Name)
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="field">The data field.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="dataType">The data type.</param>
        public SearchInfo(object searchText, string field, string displayName, string criteria, Type dataType)
            : this(searchText.ToString(), field, displayName, criteria, dataType.UnderlyingSystemType.Name)
        {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchInfo"/> class.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <param name="field">The data field.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="dataType">The data type.</param>
        public SearchInfo(object searchText, string field, string criteria, Type dataType)
            : this (searchText.ToString(), field, null, criteria, dataType.UnderlyingSystemType.Name)
        { }
        #endregion
    }

    /// <summary>
    /// Classe para representar a relação dos campos que participarão da busca, baseado no critério
    /// definido para cada um.
    /// </summary>
    [Serializable()]
    public class NameValue
    {
        #region Private members
        private string name;
        private string value;
        #endregion

        #region Public properties
        /// <summary>
        /// Obtém ou define o display a ser utilizado.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Obtém ou define o valor real do operrador critério.
        /// </summary>
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NameValue"/> class.
        /// </summary>
        public NameValue() : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="NameValue"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public NameValue(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
        #endregion
    }
}
