/*
 * Models an RDL report as plain classes for XmlSerializer. Report holds the body, page, data
 * sources, data sets and parameters. The body and the page footer hold tablixes and textboxes,
 * tablix cells hold textboxes or subreports, and textboxes hold paragraphs of styled text runs. A
 * caller builds this object graph and serializes the Report root, and child elements come from
 * array properties written in array order, so the order of entries is the order in the file. Each
 * choice enum's member names must stay equal to the element names its Items accepts, because the
 * serializer maps an entry to an element by that name.
 */
using System.Xml.Serialization;

namespace DataAccess.ReportDefinition
{
    /// <summary>
    /// Classes que o XmlSerializer grava como definição de relatório RDL 2008/01. Só trazem os
    /// elementos que GeradorRelatorioDataAccess monta; o namespace padrão vem do serializador.
    /// Onde há Items e ItemsElementName, cada item é gravado com o nome de elemento da mesma
    /// posição; onde só há Items, o tipo do item escolhe o elemento.
    /// </summary>
    internal static class Namespaces
    {
        /// <summary>
        /// FieldType's TypeName element takes this namespace, so the serializer declares a prefix
        /// for it on output; every other element in these classes stays in the default namespace.
        /// </summary>
        public const string ReportDesigner = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner";
    }

    #region Report

    /// <summary>
    /// The root is written as &lt;Report&gt; and all of its content comes from Items, so a null or
    /// empty Items gives an empty root.
    /// </summary>
    [XmlRoot("Report")]
    public class Report
    {
        /// <summary>
        /// Width and Language are both strings, which is why this member needs a choice identifier;
        /// for example Items {body, "21cm"} with ItemsElementName {Body, Width} writes &lt;Body&gt;
        /// and then &lt;Width&gt;21cm&lt;/Width&gt;.
        /// </summary>
        [XmlElement("Body", typeof(BodyType))]
        [XmlElement("Page", typeof(PageType))]
        [XmlElement("DataSources", typeof(DataSourcesType))]
        [XmlElement("DataSets", typeof(DataSetsType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("Language", typeof(string))]
        [XmlElement("ReportParameters", typeof(ReportParametersType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType80[] ItemsElementName { get; set; }
    }

    /// <summary>
    /// Kept out of any schema exported from these classes; the member names below are the element
    /// names themselves, so renaming one changes or breaks the output.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType80
    {
        Body,
        Page,
        DataSources,
        DataSets,
        Width,
        Language,
        ReportParameters
    }

    /// <summary>
    /// No choice identifier is needed because ReportItems and Height map to different types; adding
    /// a second string element would make the serializer throw as ambiguous when it is built.
    /// </summary>
    public class BodyType
    {
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Height", typeof(string))]
        public object[] Items { get; set; }
    }

    public class ReportItemsType
    {
        /// <summary>
        /// Shared by the body and by page sections; an item of any type other than TablixType or
        /// TextboxType makes serialization throw.
        /// </summary>
        [XmlElement("Tablix", typeof(TablixType))]
        [XmlElement("Textbox", typeof(TextboxType))]
        public object[] Items { get; set; }
    }

    #endregion

    #region Page

    public class PageType
    {
        /// <summary>
        /// Seven of these elements are strings, so only the matching ItemsChoiceType79 entry tells
        /// PageHeight from LeftMargin; the footer is the only page section this model can write.
        /// </summary>
        [XmlElement("PageHeight", typeof(string))]
        [XmlElement("PageWidth", typeof(string))]
        [XmlElement("LeftMargin", typeof(string))]
        [XmlElement("RightMargin", typeof(string))]
        [XmlElement("TopMargin", typeof(string))]
        [XmlElement("BottomMargin", typeof(string))]
        [XmlElement("ColumnSpacing", typeof(string))]
        [XmlElement("PageFooter", typeof(PageSectionType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType79[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType79
    {
        PageHeight,
        PageWidth,
        LeftMargin,
        RightMargin,
        TopMargin,
        BottomMargin,
        ColumnSpacing,
        PageFooter
    }

    public class PageSectionType
    {
        /// <summary>
        /// PrintOnFirstPage and PrintOnLastPage items must be boxed bools, and they are written as
        /// true or false.
        /// </summary>
        [XmlElement("Height", typeof(string))]
        [XmlElement("PrintOnFirstPage", typeof(bool))]
        [XmlElement("PrintOnLastPage", typeof(bool))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType78[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType78
    {
        Height,
        PrintOnFirstPage,
        PrintOnLastPage,
        ReportItems
    }

    #endregion

    #region Tablix

    public class TablixType
    {
        /// <summary>
        /// Written as a Name attribute on &lt;Tablix&gt;; a null Name leaves the attribute out.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Column and row hierarchies share TablixHierarchyType, so the choice entry alone decides
        /// whether a hierarchy is written as TablixColumnHierarchy or TablixRowHierarchy.
        /// </summary>
        [XmlElement("TablixBody", typeof(TablixBodyType))]
        [XmlElement("TablixColumnHierarchy", typeof(TablixHierarchyType))]
        [XmlElement("TablixRowHierarchy", typeof(TablixHierarchyType))]
        [XmlElement("Width", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType77[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType77
    {
        TablixBody,
        TablixColumnHierarchy,
        TablixRowHierarchy,
        Width
    }

    public class TablixBodyType
    {
        [XmlElement("TablixColumns", typeof(TablixColumnsType))]
        [XmlElement("TablixRows", typeof(TablixRowsType))]
        public object[] Items { get; set; }
    }

    public class TablixColumnsType
    {
        [XmlElement("TablixColumn")]
        public TablixColumnType[] Items { get; set; }
    }

    public class TablixColumnType
    {
        /// <summary>
        /// Each string becomes its own Width element inside the column.
        /// </summary>
        [XmlElement("Width")]
        public string[] Items { get; set; }
    }

    public class TablixRowsType
    {
        /// <summary>
        /// Typed as object[] but accepting only TablixRowType, each item written as a TablixRow.
        /// </summary>
        [XmlElement("TablixRow", typeof(TablixRowType))]
        public object[] Items { get; set; }
    }

    public class TablixRowType
    {
        [XmlElement("Height", typeof(string))]
        [XmlElement("TablixCells", typeof(TablixCellsType))]
        public object[] Items { get; set; }
    }

    public class TablixCellsType
    {
        [XmlElement("TablixCell")]
        public TablixCellType[] Items { get; set; }
    }

    public class TablixCellType
    {
        [XmlElement("CellContents", typeof(CellContentsType))]
        public object[] Items { get; set; }
    }

    public class CellContentsType
    {
        /// <summary>
        /// ColSpan is declared as uint, so its item must be a boxed uint: a boxed int paired with
        /// ColSpan does not match the declared type, and serialization throws.
        /// </summary>
        [XmlElement("ColSpan", typeof(uint))]
        [XmlElement("Textbox", typeof(TextboxType))]
        [XmlElement("Subreport", typeof(SubreportType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType75[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType75
    {
        ColSpan,
        Textbox,
        Subreport
    }

    public class TablixHierarchyType
    {
        [XmlElement("TablixMembers", typeof(TablixMembersType))]
        public object[] Items { get; set; }
    }

    public class TablixMembersType
    {
        /// <summary>
        /// TablixMemberType has no child members in this model, so every hierarchy written from it
        /// is one level deep.
        /// </summary>
        [XmlElement("TablixMember")]
        public TablixMemberType[] TablixMember { get; set; }
    }

    public class TablixMemberType
    {
        /// <summary>
        /// KeepWithGroup is written as the enum member name, Before or After.
        /// </summary>
        [XmlElement("Group", typeof(GroupType))]
        [XmlElement("RepeatOnNewPage", typeof(bool))]
        [XmlElement("KeepWithGroup", typeof(TablixMemberTypeKeepWithGroup))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType76[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType76
    {
        Group,
        RepeatOnNewPage,
        KeepWithGroup
    }

    public enum TablixMemberTypeKeepWithGroup
    {
        Before,
        After
    }

    public class GroupType
    {
        /// <summary>
        /// Group carries only this attribute, so it is written as an empty element with a Name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
    }

    #endregion

    #region Textbox e Subreport

    public class TextboxType
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Left and Width are both strings and ZIndex must be a boxed uint; the choice entries keep
        /// them apart.
        /// </summary>
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Paragraphs", typeof(ParagraphsType))]
        [XmlElement("CanGrow", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType18[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType18
    {
        Style,
        Left,
        Width,
        ZIndex,
        Visibility,
        Paragraphs,
        CanGrow
    }

    public class ParagraphsType
    {
        [XmlElement("Paragraph")]
        public ParagraphType[] Paragraph { get; set; }
    }

    public class ParagraphType
    {
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("TextRuns", typeof(TextRunsType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType16[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType16
    {
        Style,
        TextRuns
    }

    public class TextRunsType
    {
        [XmlElement("TextRun")]
        public TextRunType[] TextRun { get; set; }
    }

    public class TextRunType
    {
        /// <summary>
        /// Value items are LocIDStringWithDataTypeAttribute objects, whose string becomes the
        /// element's text.
        /// </summary>
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Value", typeof(LocIDStringWithDataTypeAttribute))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType15[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType15
    {
        Style,
        Value
    }

    public class LocIDStringWithDataTypeAttribute
    {
        /// <summary>
        /// The string is written as the text of the enclosing Value element rather than as a child
        /// element; a null string leaves the element without text.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    public class StyleType
    {
        /// <summary>
        /// Eleven of these style elements are strings, so the ItemsChoiceType9 entry at each index
        /// is what tells FontSize from Color or PaddingTop.
        /// </summary>
        [XmlElement("Border", typeof(BorderType))]
        [XmlElement("BackgroundColor", typeof(string))]
        [XmlElement("FontFamily", typeof(string))]
        [XmlElement("FontSize", typeof(string))]
        [XmlElement("FontWeight", typeof(string))]
        [XmlElement("Format", typeof(string))]
        [XmlElement("TextAlign", typeof(string))]
        [XmlElement("Color", typeof(string))]
        [XmlElement("PaddingLeft", typeof(string))]
        [XmlElement("PaddingRight", typeof(string))]
        [XmlElement("PaddingTop", typeof(string))]
        [XmlElement("PaddingBottom", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType9[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType9
    {
        Border,
        BackgroundColor,
        FontFamily,
        FontSize,
        FontWeight,
        Format,
        TextAlign,
        Color,
        PaddingLeft,
        PaddingRight,
        PaddingTop,
        PaddingBottom
    }

    public class BorderType
    {
        /// <summary>
        /// Color and Style are both strings, so Items and ItemsElementName must both be set, even
        /// for a single border value.
        /// </summary>
        [XmlElement("Color", typeof(string))]
        [XmlElement("Style", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType7[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType7
    {
        Color,
        Style
    }

    public class SubreportType
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Top, Height, Width and ReportName are all strings and ZIndex is a boxed uint; the
        /// subreport's Parameters are passed through ParametersType.
        /// </summary>
        [XmlElement("Top", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("ReportName", typeof(string))]
        [XmlElement("Parameters", typeof(ParametersType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType20[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType20
    {
        Top,
        Height,
        Width,
        ZIndex,
        Visibility,
        ReportName,
        Parameters
    }

    public class VisibilityType
    {
        /// <summary>
        /// Even with Hidden as the only element, ItemsElementName needs one Hidden entry per item,
        /// or serialization throws.
        /// </summary>
        [XmlElement("Hidden", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType12[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType12
    {
        Hidden
    }

    public class ParametersType
    {
        [XmlElement("Parameter")]
        public ParameterType[] Parameter { get; set; }
    }

    public class ParameterType
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("Value", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType10[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType10
    {
        Value
    }

    #endregion

    #region DataSources e DataSets

    public class DataSourcesType
    {
        [XmlElement("DataSource")]
        public DataSourceType[] DataSource { get; set; }
    }

    public class DataSourceType
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("ConnectionProperties", typeof(ConnectionPropertiesType))]
        public object[] Items { get; set; }
    }

    public class ConnectionPropertiesType
    {
        /// <summary>
        /// DataProvider and ConnectString are both strings, so only the choice entry tells which
        /// element an item is written as.
        /// </summary>
        [XmlElement("DataProvider", typeof(string))]
        [XmlElement("ConnectString", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        DataProvider,
        ConnectString
    }

    public class DataSetsType
    {
        [XmlElement("DataSet")]
        public DataSetType[] DataSet { get; set; }
    }

    public class DataSetType
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Fields and Query map to different types, so no choice identifier is needed; a data set
        /// is written with whichever of the two its Items holds, in array order.
        /// </summary>
        [XmlElement("Fields", typeof(FieldsType))]
        [XmlElement("Query", typeof(QueryType))]
        public object[] Items { get; set; }
    }

    public class FieldsType
    {
        [XmlElement("Field")]
        public FieldType[] Field { get; set; }
    }

    public class FieldType
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Only TypeName is written in the designer namespace; DataField stays in the report's
        /// default namespace.
        /// </summary>
        [XmlElement("DataField", typeof(string))]
        [XmlElement("TypeName", typeof(FieldTypeNameType), Namespace = Namespaces.ReportDesigner)]
        public object[] Items { get; set; }
    }

    /// <summary>
    /// Nome do tipo .NET do campo, gravado como rd:TypeName no namespace do designer.
    /// </summary>
    public class FieldTypeNameType
    {
        [XmlText]
        public string TypeName { get; set; }
    }

    public class QueryType
    {
        /// <summary>
        /// Both elements are strings; the choice entries decide which item is the data source name
        /// and which is the command text.
        /// </summary>
        [XmlElement("DataSourceName", typeof(string))]
        [XmlElement("CommandText", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType1[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {
        DataSourceName,
        CommandText
    }

    #endregion

    #region ReportParameters

    public class ReportParametersType
    {
        [XmlElement("ReportParameter")]
        public ReportParameterType[] ReportParameter { get; set; }
    }

    public class ReportParameterType
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Nullable and AllowBlank are both bools, so the choice entries keep them apart; DataType
        /// takes a ReportParameterTypeDataType and Prompt takes a StringLocIDType.
        /// </summary>
        [XmlElement("DataType", typeof(ReportParameterTypeDataType))]
        [XmlElement("Nullable", typeof(bool))]
        [XmlElement("DefaultValue", typeof(DefaultValueType))]
        [XmlElement("AllowBlank", typeof(bool))]
        [XmlElement("Prompt", typeof(StringLocIDType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items { get; set; }

        [XmlIgnore]
        public ItemsChoiceType3[] ItemsElementName { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType3
    {
        DataType,
        Nullable,
        DefaultValue,
        AllowBlank,
        Prompt
    }

    /// <summary>
    /// Parameters can only be declared Boolean or String here; the member name is the text written.
    /// </summary>
    public enum ReportParameterTypeDataType
    {
        Boolean,
        String
    }

    public class DefaultValueType
    {
        [XmlElement("Values", typeof(ValuesType))]
        public object[] Items { get; set; }
    }

    public class ValuesType
    {
        /// <summary>
        /// IsNullable makes a null entry write &lt;Value xsi:nil="true" /&gt; instead of being
        /// skipped, so a null default value keeps its place in the list.
        /// </summary>
        [XmlElement("Value", IsNullable = true)]
        public string[] Value { get; set; }
    }

    public class StringLocIDType
    {
        /// <summary>
        /// The prompt string is written as the text of the Prompt element.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    #endregion
}
