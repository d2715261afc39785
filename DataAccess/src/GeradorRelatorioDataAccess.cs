/*
 * Builds a report definition in the SQL Server Reporting Services 2008 RDL schema as a graph of
 * XML-serializable objects and returns it as UTF-8 XML bytes. GerarRelatorioTablix is the entry
 * point: from the list of fields it builds one tablix with four rows (a page-header subreport, the
 * column labels, one detail row bound to the dataset fields, a page-footer subreport). It then
 * adds the page footer, a placeholder data source, the dataset fields and five report parameters,
 * and hands the root Report to GetSerializedReport. Most schema objects carry an Items array
 * paired index by index with an ItemsElementName array that tells XmlSerializer which element each
 * value becomes, so every helper keeps the two lists in step. Names built here (field names,
 * parameter names, data source name) are also referenced by expressions, so they must match
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;
using IDataAccess;
using DataAccess.ReportDefinition;
using System.Xml.Serialization;
using Model;
using System.Text;

namespace DataAccess
{
    public class GeradorRelatorioDataAccess : IGeradorRelatorioDataAccess
    {
        #region Constants

        /// <summary>
        /// Tablix and subreport width in cm when orientation is OrientacaoPagina.Paisagem; also the
        /// body height for other orientations.
        /// </summary>
        private const double WIDTH = 17.00;
        /// <summary>
        /// Tablix and subreport width in cm for any orientation other than
        /// OrientacaoPagina.Paisagem.
        /// </summary>
        private const double HEIGHT = 26.00;
        /// <summary>
        /// Written as the report Language element; the renderer uses it for culture-dependent
        /// formats such as "d", "N2" and "C2".
        /// </summary>
        private const string LANGUAGE = "pt-BR";        
        /// <summary>
        /// Used together with ROW_ALTERNATING_BACKGROUND_COLOR to build the alternating background
        /// expression on detail cells; this one goes on even row numbers.
        /// </summary>
        private const string ROW_BACKGROUND_COLOR = "Gainsboro";
        private const string ROW_ALTERNATING_BACKGROUND_COLOR = "Transparent";

        #endregion

        #region Private Properties

        /// <summary>
        /// Fixed culture for every size string built with "{0:N5}cm", so the decimal separator is a
        /// period whatever the thread culture is. For example, 17.00 becomes "17.00000cm".
        /// </summary>
        private CultureInfo cultureInfo = new CultureInfo("en-US");

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the whole report and returns the serialized RDL. The field list is enumerated
        /// many times (Count() and foreach), so it must yield the same items in the same order on
        /// each pass. Otherwise the column, cell and hierarchy counts fall out of step. Column i of
        /// the tablix, header cell i, detail cell i and dataset field i all come from item i of
        /// that list.
        /// </summary>
        public byte[] GerarRelatorioTablix(IEnumerable<CamposRotuloInfo> listaCamposTiposCampo,
                                           string tableHeaderBackgroundColor,
                                           string tableSubHeaderBackgroundColor,
                                           string tableHeaderForegroundColor,
                                           string tableSubHeaderForegroundColor,
                                           bool includeSubtotals,
                                           bool enableDrilldown,
                                           bool detailsHidden,
                                           OrientacaoPagina orientacaoPagina)
        {


            //Root element: Report
            var report = new ReportDefinition.Report();

            //Main report sections: Body, DataSources and DataSets            
            var reportBodyType = new BodyType();
            // Holds the tablix and becomes the body's ReportItems.
            var reportItemsType = new ReportItemsType();


            //Report definition details type: TablixType
            TablixType tablixType = new TablixType { Name = "Tablix1" };

            //Set up the body of the table: The content of the cells
            var tablixBodyType = new TablixBodyType();

            //Tablix columns
            var tablixColumnsType = new TablixColumnsType();
            // One TablixColumn per field, in list order; its count must equal the cells per row
            // and the column hierarchy members built later.
            var listaTablixColumnType = new List<TablixColumnType>();

            foreach (CamposRotuloInfo campoRotuloInfo in listaCamposTiposCampo)
            {
                // Width chosen by data type: Alfanumerico gets 7.0cm, Data gets 2.5cm, and every
                // other type keeps this 3.0cm default. With one Alfanumerico, one Data and one
                // Decimal field the columns are 7.0, 2.5 and 3.0cm.
                string width = "3.0cm";
                switch (campoRotuloInfo.TipoDados)
                {
                    case TipoDado.Alfanumerico:
                        width = "7.0cm";
                        break;

                    case TipoDado.Data:

                        width = "2.5cm";
                        break;

                    default:
                        break;
                }

                // The width string is the only item, so the column serializes as its Width
                // element.
                TablixColumnType tablixColumnType = new TablixColumnType { Items = new[] { width } };
                listaTablixColumnType.Add(tablixColumnType);
            }


            //Tablix rows
            TablixRowsType tablixRowsType = new TablixRowsType { };

            // Rows are appended in display order: page header, column labels, detail, page footer.
            // The row hierarchy members below are added in the same order and matched to these
            // rows by position.
            var listaItemsTablixRows = new List<object>();
            

            ////First row: sub report PageHeader
            var tablixRowTypePageHeader = new TablixRowType();
            var tablixCellsTypePageHeader = new TablixCellsType();
            var cellContentsTypePageHeader = new CellContentsType();


            // The page-header subreport takes its visibility from the PageHeaderHidden parameter,
            // is 0.6cm high and gets the same width as the tablix. Passing no top and no z-index
            // leaves those elements out.
            var subReportName = GetSubreportType("PAGE_HEADER",
                             "PageHeaderHidden", "0.6cm", string.Format(this.cultureInfo, "{0:N5}cm", orientacaoPagina == OrientacaoPagina.Paisagem ? WIDTH : HEIGHT),
                             null, null);
            // ColSpan is an unsigned value in the schema, so the field count is converted to uint;
            // it makes the one subreport cell span every column.
            var countColuns = Convert.ToUInt32(listaCamposTiposCampo.Count());

            cellContentsTypePageHeader.Items = new object[] { subReportName, countColuns };
            // Pairs the subreport with Subreport and the count with ColSpan, in the same order as
            // Items above.
            cellContentsTypePageHeader.ItemsElementName = new ItemsChoiceType75[] { ItemsChoiceType75.Subreport, ItemsChoiceType75.ColSpan };

            // Goes through the overload that wraps an already filled CellContentsType.
            var firsTablixCellType = GetTablixCellType(cellContentsTypePageHeader);

            var ListaTabixCellType = new List<TablixCellType>();
            ListaTabixCellType.Add(firsTablixCellType);

            // A row must still have one cell per column even when the first cell spans them all,
            // so the columns covered by the span get empty cells. With 4 fields this adds 3 empty
            // cells after the spanning one.
            for (int i = 1; i < listaCamposTiposCampo.Count(); i++)
                ListaTabixCellType.Add(new TablixCellType());

            tablixCellsTypePageHeader.Items = ListaTabixCellType.ToArray<TablixCellType>();
            // Row height first, then its cells.
            tablixRowTypePageHeader.Items = new object[] { "0.6cm", tablixCellsTypePageHeader };
           
            listaItemsTablixRows.Add(tablixRowTypePageHeader); //adiciona subreport Header

            //Second row: column name headers
            var tablixCellTypeListHeaderItems = new List<TablixCellType>();
            var tablixCellTypeListDept = new List<TablixCellType>();

            // Numbers the header textboxes TextBox0, TextBox1 and so on; tablix item names need to
            // be distinct.
            var indice = 0;
            //First Column: label with the column name header (with style options)
            foreach (CamposRotuloInfo campoRotuloInfo in listaCamposTiposCampo)
            {
                // The header background color is passed as both border color and cell background.
                // With no alternating color, GetTextboxType writes it as a plain BackgroundColor
                // rather than the row-number expression.
                var textBoxTypeCampoHeader = GetTextboxType(string.Format("TextBox{0}", indice),
                                                  campoRotuloInfo.Rotulo, "Tahoma", null, null, tableHeaderForegroundColor, tableHeaderBackgroundColor, "Solid", "2pt", null, null, tableHeaderBackgroundColor, null);
                
                //Altera propriedade para texto da célula quebrar linha de acordo com tamanho da coluna
                var listaItems = new List<object>(); List<ItemsChoiceType18> listaItemsElementName = new List<ItemsChoiceType18>();
                // Items and ItemsElementName are fixed-size arrays, so both are copied into lists,
                // extended by the same CanGrow entry and written back. This keeps them aligned.
                listaItems.AddRange(textBoxTypeCampoHeader.Items);
                listaItemsElementName.AddRange(textBoxTypeCampoHeader.ItemsElementName);

                listaItems.Add(true);
                listaItemsElementName.Add(ItemsChoiceType18.CanGrow);

                textBoxTypeCampoHeader.Items = listaItems.ToArray();
                textBoxTypeCampoHeader.ItemsElementName = listaItemsElementName.ToArray();

                TablixCellType tablixCellTypeCampoHeader = GetTablixCellType(new object[] { textBoxTypeCampoHeader }, new[] { ItemsChoiceType75.Textbox });
                tablixCellTypeListHeaderItems.Add(tablixCellTypeCampoHeader);


                //Segunda Coluna: Dados da coluna (sem uso das opções de estilo)
                string format = null;
                // Display format by type: Data "d" (short date), Decimal "N2", Dinheiro "C2", Inteiro
                // "N0". Alfanumerico and any other type get no format and show the raw value.
                // Culture-dependent output follows the report Language, pt-BR.
                switch (campoRotuloInfo.TipoDados)
                {
                    case TipoDado.Data:
                        format = "d";
                        break;
                    case TipoDado.Decimal:
                        format = "N2";
                        break;
                    case TipoDado.Dinheiro:
                        format = "C2";
                        break;
                    case TipoDado.Inteiro:
                        format = "N0";
                        break;
                }
                // The textbox name and the "=Fields!X.Value" expression both use
                // FormatarNomeCampoCLS, the same transform that names the dataset fields, so the
                // expression resolves. For example, CampoColuna "valor total" gives txtValorTotal
                // and =Fields!ValorTotal.Value. Passing both row colors produces the alternating
                // background expression.
                var textBoxTypeCampoValue = GetTextboxType(string.Format("txt{0}", FormatarNomeCampoCLS(campoRotuloInfo.CampoColuna)),
                              string.Format("=Fields!{0}.Value", FormatarNomeCampoCLS(campoRotuloInfo.CampoColuna)), "Tahoma", null, null, null, "#e5e5e5", "Solid", "2pt", format, null, ROW_BACKGROUND_COLOR, ROW_ALTERNATING_BACKGROUND_COLOR);

                TablixCellType tablixCellTypeCampoValue = GetTablixCellType(new object[] { textBoxTypeCampoValue }, new[] { ItemsChoiceType75.Textbox });
                // Detail cells are collected in field order, alongside the header cells, so label
                // i sits above value i.
                tablixCellTypeListDept.Add(tablixCellTypeCampoValue);
                indice++;

            }

            //Preenche colunas dos dados da Coluna TABLE HEADE
            TablixRowType tablixRowTypeHeader = new TablixRowType();
            TablixCellsType tablixCellsTypeHeader = new TablixCellsType();
            tablixCellsTypeHeader.Items = tablixCellTypeListHeaderItems.ToArray();
            tablixRowTypeHeader.Items = new object[] { "0.6cm", tablixCellsTypeHeader };
            
            // Column label row, second in the tablix and matched to the second row hierarchy
            // member.
            listaItemsTablixRows.Add(tablixRowTypeHeader);

            //Preenche colunas de Dados
            TablixRowType tablixRowTypeDept = new TablixRowType();
            TablixCellsType tablixCellsTypeDept = new TablixCellsType();
            tablixCellsTypeDept.Items = tablixCellTypeListDept.ToArray();
            tablixRowTypeDept.Items = new object[] { "0.6cm", tablixCellsTypeDept };
            
            // The single detail row; it repeats once per dataset row through the Details group
            // member added below.
            listaItemsTablixRows.Add(tablixRowTypeDept);

            //Fourn row: sub report PageFooter
            var tablixRowTypePageFooter = new TablixRowType();
            var tablixCellsTypePageFooter = new TablixCellsType();
            var cellContentsTypePageFooter = new CellContentsType();
            // Same shape as the header subreport but bound to PageFooterHidden. It also sets Top
            // to 7.4cm and ZIndex to 1, which GetSubreportType appends only because they are
            // non-null.
            var subReportNamePageFooter = GetSubreportType("PAGE_FOOTER", "PageFooterHidden", "0.6cm", string.Format(this.cultureInfo, "{0:N5}cm", orientacaoPagina == OrientacaoPagina.Paisagem ? WIDTH : HEIGHT), "7.4cm", 1);
                

            //Adiciona coluna spann do tamanho da coluna
            cellContentsTypePageFooter.Items = new object[] { subReportNamePageFooter, countColuns };
            // Subreport plus ColSpan, matching the header row so the footer also spans all
            // columns.
            cellContentsTypePageFooter.ItemsElementName = new ItemsChoiceType75[] { ItemsChoiceType75.Subreport, ItemsChoiceType75.ColSpan };

            var firsTablixCellTypeFooter = GetTablixCellType(cellContentsTypePageFooter);
            var ListaTabixCellTypeFooter = new List<TablixCellType>();
            ListaTabixCellTypeFooter.Add(firsTablixCellTypeFooter);

            // Empty cells for the columns covered by the footer's span, as in the header row.
            for (int i = 1; i < listaCamposTiposCampo.Count(); i++)
                ListaTabixCellTypeFooter.Add(new TablixCellType());

            tablixCellsTypePageFooter.Items = ListaTabixCellTypeFooter.ToArray<TablixCellType>();
            tablixRowTypePageFooter.Items = new object[] { "0.6cm", tablixCellsTypePageFooter };
            // Fourth and last row; its member in the row hierarchy is the last one added.
            listaItemsTablixRows.Add(tablixRowTypePageFooter);
            
            //Suport the Rows
            tablixRowsType.Items = listaItemsTablixRows.ToArray();

            //Column/Row header hierarchy: the leftmost column, and the top-most row                          
            tablixColumnsType.Items = listaTablixColumnType.ToArray();
            // TablixBody takes the column definitions before the rows.
            tablixBodyType.Items = new object[] { tablixColumnsType, tablixRowsType};

            //Setup the column and row header hierarchy
            var tablixColumnHierarchyType = new TablixHierarchyType();
            var tablixColumnMembersType = new TablixMembersType();
            // One empty member per column, with no grouping, so each static column appears once.
            // The array length must equal the number of TablixColumn entries.
            tablixColumnMembersType.TablixMember = new TablixMemberType[listaCamposTiposCampo.Count()];
            for (int i = 0; i < listaCamposTiposCampo.Count(); i++)
                tablixColumnMembersType.TablixMember[i] = new TablixMemberType();

            // The members object is the column hierarchy's only item.
            tablixColumnHierarchyType.Items = new object[] { tablixColumnMembersType };


            #region TablixRowHierarchy
            var tablixRowHierarchyType = new TablixHierarchyType();            
            var tablixRowsMembersType = new TablixMembersType();

            //#Column 1 - sub report Header - Title a column header
            var membersTablixRow = new List<TablixMemberType>();
            //Sub Report Header
            var tablixMemberTypePageHeader = new TablixMemberType();
            // KeepWithGroup.After keeps this static row on the same page as the detail group that
            // follows. RepeatOnNewPage true repeats it at the top of each page the tablix spans.
            tablixMemberTypePageHeader.Items = new object[] { TablixMemberTypeKeepWithGroup.After, true };
            tablixMemberTypePageHeader.ItemsElementName = new[] { ItemsChoiceType76.KeepWithGroup, ItemsChoiceType76.RepeatOnNewPage };
            membersTablixRow.Add(tablixMemberTypePageHeader);
            //Cabecaho da tabela: colunas
            var tablixMemberTypeColumns = new TablixMemberType();
            // Same settings for the column label row, so labels repeat with the page header on
            // every page.
            tablixMemberTypeColumns.Items = new object[] { TablixMemberTypeKeepWithGroup.After, true };
            tablixMemberTypeColumns.ItemsElementName = new[] { ItemsChoiceType76.KeepWithGroup, ItemsChoiceType76.RepeatOnNewPage };
            membersTablixRow.Add(tablixMemberTypeColumns);

            //Dados
            var tablixMemberTypeDetails = new TablixMemberType();
            // A group named Details with no group expressions, which makes this member the detail
            // level: the detail row is rendered once per dataset row.
            var groupDetails = new GroupType { Name = "Details" };
            tablixMemberTypeDetails.Items = new object[] { groupDetails };
            tablixMemberTypeDetails.ItemsElementName = new[] { ItemsChoiceType76.Group };
            membersTablixRow.Add(tablixMemberTypeDetails);


            //Marca o rodapé da página
            var tablixMemberTypePageFooter = new TablixMemberType();
            // KeepWithGroup.Before ties the footer row to the detail group above it, and
            // RepeatOnNewPage repeats it on each page.
            tablixMemberTypePageFooter.Items = new object[] { TablixMemberTypeKeepWithGroup.Before, true };
            tablixMemberTypePageFooter.ItemsElementName = new[] { ItemsChoiceType76.KeepWithGroup, ItemsChoiceType76.RepeatOnNewPage };
            membersTablixRow.Add(tablixMemberTypePageFooter);

            //Adiciona linhas no Body do relatório
            tablixRowsMembersType.TablixMember = membersTablixRow.ToArray();

            // The members object is the row hierarchy's only item; member order must match the row
            // order in listaItemsTablixRows.
            tablixRowHierarchyType.Items = new object[] { tablixRowsMembersType };
            #endregion

            // Same width as the subreports. OrientacaoPagina.Paisagem gives "17.00000cm"; any
            // other value gives "26.00000cm".
            var tablixWidth = string.Format(this.cultureInfo, "{0:N5}cm", orientacaoPagina == OrientacaoPagina.Paisagem ? WIDTH : HEIGHT);
            // The four items are paired by position with the four element names on the next line.
            tablixType.Items = new object[] { tablixBodyType, tablixColumnHierarchyType, tablixRowHierarchyType, tablixWidth };
            tablixType.ItemsElementName = new[] { ItemsChoiceType77.TablixBody, ItemsChoiceType77.TablixColumnHierarchy, ItemsChoiceType77.TablixRowHierarchy, ItemsChoiceType77.Width };
            //ADD DE REFERENCIA
            reportItemsType.Items = new object[] { tablixType };
            // Body height: "2.40000cm" for OrientacaoPagina.Paisagem and "17.00000cm" (WIDTH)
            // otherwise.
            string reportBodyHeight = string.Format(this.cultureInfo, "{0:N5}cm", orientacaoPagina == OrientacaoPagina.Paisagem ? 2.4 : WIDTH);

            // Body items are the report items, then the height.
            reportBodyType.Items = new object[] { reportItemsType, reportBodyHeight };


            //Page header e footer
            var page = GetPageType(orientacaoPagina);

            //Dummy data source
            var dataSources = GetDummyDataSourcesType();

            //Dataset
            var dataSets = GetDefaultDataSetType(listaCamposTiposCampo);

            //Report parameters
            var reportParameters = GetReportParametersType();


            // Both branches give 1, so the report width is "1.00000cm" for either orientation.
            string reportWidth = string.Format(this.cultureInfo, "{0:N5}cm", orientacaoPagina == OrientacaoPagina.Paisagem ? 1 : 1);

            //Root element: Report
            report.Items = new object[] { reportBodyType, page, dataSources, dataSets, reportWidth, LANGUAGE, reportParameters };
            // Seven items paired with seven element names in the same order. Adding an item to one
            // array without the other misaligns every element after it.
            report.ItemsElementName = new ItemsChoiceType80[] { ItemsChoiceType80.Body, ItemsChoiceType80.Page, ItemsChoiceType80.DataSources, ItemsChoiceType80.DataSets, ItemsChoiceType80.Width, ItemsChoiceType80.Language, ItemsChoiceType80.ReportParameters };


            // The returned bytes are the complete RDL document.
            return GetSerializedReport(report);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The data source name must match the DataSourceName written in GetDefaultDataSetType's
        /// query. Its connection properties are the provider "SQL" and an empty connect string.
        /// </summary>
        private DataSourcesType GetDummyDataSourcesType()
        {
            var dataSources = new DataSourcesType();
            var dataSource = new DataSourceType { Name = "DummyDataSource" };

            var connectionProperties = new ConnectionPropertiesType();
            // Two strings paired with DataProvider and ConnectString.
            connectionProperties.Items = new[] { "SQL", string.Empty };
            connectionProperties.ItemsElementName = new[] { ItemsChoiceType.DataProvider, ItemsChoiceType.ConnectString };

            dataSource.Items = new object[] { connectionProperties };
            dataSources.DataSource = new[] { dataSource };

            return dataSources;
        }

        /// <summary>
        /// Declares the five parameters that expressions elsewhere reference by name.
        /// PageHeaderHidden and PageFooterHidden are used in GetSubreportType, FiltrosHidden and
        /// FiltrosValoresInformados in GetPageType, and NomeRelatorio is passed to both subreports.
        /// Renaming one means changing those expressions too.
        /// </summary>
        private ReportParametersType GetReportParametersType()
        {
            //Root
            var reportParameters = new ReportParametersType();

            //#Item 1 - PageHeaderHidden
            var reportParamenter1 = new ReportParameterType { Name = "PageHeaderHidden" };
            var defaultValueType1 = new DefaultValueType();
            // false.ToString() gives "False", so the subreport is shown unless the caller sets the
            // parameter.
            var valuesType1 = new ValuesType { Value = new[] { false.ToString() } };
            defaultValueType1.Items = new object[] { valuesType1 };
            var stringLocIDType1 = new StringLocIDType { Value = "ReportParameter1" };

            // DataType Boolean, the default value, then the prompt, matching the three element
            // names on the next line.
            reportParamenter1.Items = new object[] { ReportParameterTypeDataType.Boolean, defaultValueType1, stringLocIDType1 };
            reportParamenter1.ItemsElementName = new[] { ItemsChoiceType3.DataType, ItemsChoiceType3.DefaultValue, ItemsChoiceType3.Prompt };

            //#Item 2 - PageFooterHidden
            var reportParamenter2 = new ReportParameterType { Name = "PageFooterHidden" };
            var defaultValueType2 = new DefaultValueType();
            // Default "False", so the page-footer subreport is visible by default.
            var valuesType2 = new ValuesType { Value = new[] { false.ToString() } };
            defaultValueType2.Items = new object[] { valuesType2 };
            var stringLocIDType2 = new StringLocIDType { Value = "ReportParameter2" };

            reportParamenter2.Items = new object[] { ReportParameterTypeDataType.Boolean, defaultValueType2, stringLocIDType2 };
            reportParamenter2.ItemsElementName = new[] { ItemsChoiceType3.DataType, ItemsChoiceType3.DefaultValue, ItemsChoiceType3.Prompt };

            //#Item 3 - FiltrosHidden
            var reportParamenter3 = new ReportParameterType { Name = "FiltrosHidden" };
            var defaultValueType3 = new DefaultValueType();
            // Default "False", so the filter text in the page footer is visible by default.
            var valuesType3 = new ValuesType { Value = new[] { false.ToString() } };
            defaultValueType3.Items = new object[] { valuesType3 };
            var stringLocIDType3 = new StringLocIDType { Value = "ReportParameter3" };

            reportParamenter3.Items = new object[] { ReportParameterTypeDataType.Boolean, defaultValueType3, stringLocIDType3 };
            reportParamenter3.ItemsElementName = new[] { ItemsChoiceType3.DataType, ItemsChoiceType3.DefaultValue, ItemsChoiceType3.Prompt };

            //#Item 4 - NomeRelatorio
            var reportParamenter4 = new ReportParameterType { Name = "NomeRelatorio" };
            var stringLocIDType4 = new StringLocIDType { Value = "ReportParameter4" };
            // String parameter with Nullable and AllowBlank both true and no default value.
            reportParamenter4.Items = new object[] { ReportParameterTypeDataType.String, true, true, stringLocIDType4 };
            reportParamenter4.ItemsElementName = new[] { ItemsChoiceType3.DataType, ItemsChoiceType3.Nullable, ItemsChoiceType3.AllowBlank, ItemsChoiceType3.Prompt };


            //#Item 5 - FiltrosValoresInformados
            var reportParamenter5 = new ReportParameterType { Name = "FiltrosValoresInformados" };
            var stringLocIDType5 = new StringLocIDType { Value = "ReportParameter5" };
            // Same shape as NomeRelatorio; its value is shown by the filter textbox in the page
            // footer.
            reportParamenter5.Items = new object[] { ReportParameterTypeDataType.String, true, true, stringLocIDType5 };
            reportParamenter5.ItemsElementName = new[] { ItemsChoiceType3.DataType, ItemsChoiceType3.Nullable, ItemsChoiceType3.AllowBlank, ItemsChoiceType3.Prompt };

            //#Set up the parameter array            
            reportParameters.ReportParameter = new[] { reportParamenter1, reportParamenter2, reportParamenter3, reportParamenter4, reportParamenter5 };

            // The five parameters are written in the order listed above.
            return reportParameters;
        }

        /// <summary>
        /// Builds one dataset named DefaultDataSet with one field per list item, in list order.
        /// Field names go through FormatarNomeCampoCLS, the same transform used for the =Fields!
        /// expressions.
        /// </summary>
        private DataSetsType GetDefaultDataSetType(IEnumerable<CamposRotuloInfo> listaCamposTiposCampo)
        {
            //Root element: DataSets contain zero or more DataSet
            var dataSets = new DataSetsType();

            //Single DataSet
            var dataSet = new DataSetType { Name = "DefaultDataSet" };

            //DataSet element: Fields and Query
            //#Fields
            var fields = new FieldsType();
            var listaFields = new List<FieldType>();

            foreach (CamposRotuloInfo campoRotuloInfo in listaCamposTiposCampo)
            {
                // The field's type name comes from the TipoDado value through GetSystemTypeName,
                // so every TipoDado in the list must resolve there.
                var field = GetFieldType(FormatarNomeCampoCLS(campoRotuloInfo.CampoColuna), GetSystemTypeName(campoRotuloInfo.TipoDados));
                listaFields.Add(field);
            }

            fields.Field = listaFields.ToArray();

            //#Query 
            var query = new QueryType();
            // The data source name must equal the Name set in GetDummyDataSourcesType; the command
            // text is a fixed comment string.
            query.Items = new[] { "DummyDataSource", "/* Local Query */" };
            query.ItemsElementName = new[] { ItemsChoiceType1.DataSourceName, ItemsChoiceType1.CommandText };

            dataSet.Items = new object[] { fields, query };
            dataSets.DataSet = new[] { dataSet };

            return dataSets;
        }

        /// <summary>
        /// Builds the page: size, margins and a page footer with two textboxes. One shows "Página N
        /// de M", right-aligned and placed so its right edge lines up with the tablix width. The
        /// other shows the FiltrosValoresInformados parameter and is hidden by FiltrosHidden.
        /// </summary>
        private PageType GetPageType(OrientacaoPagina orientacaoPagina)
        {
            //ROOT elemento:page
            PageType page = new PageType();

            //sections type
            var pageSectionType = new PageSectionType();

            //report items type
            var reportItemsType = new ReportItemsType();

            //Textbox
            string txtDataGeracao = "=\"Página \" & Globals!PageNumber & \" de \" & Globals!TotalPages";
            // The font, size, padding and Right alignment go through the general overload, and the
            // border style is "None". CanGrow, Left and Width are then appended to the same item
            // lists.
            var textBoxTypepageFooter = GetTextboxType("txtPaginacao", txtDataGeracao, "Verdana", "8pt", null, null, null, "None", "2pt", null, "Right", null, null);
            var listaItemsCanGrowtextBoxTypepageFooter = new List<object>();
            var listaItemsElementNameCanGrowTypepagePager = new List<ItemsChoiceType18>();
            listaItemsCanGrowtextBoxTypepageFooter.AddRange(textBoxTypepageFooter.Items);
            listaItemsElementNameCanGrowTypepagePager.AddRange(textBoxTypepageFooter.ItemsElementName);
            listaItemsCanGrowtextBoxTypepageFooter.Add(true);
            listaItemsElementNameCanGrowTypepagePager.Add(ItemsChoiceType18.CanGrow);
            
            // Left edge is the tablix width minus the textbox's 4cm. OrientacaoPagina.Paisagem
            // gives 17-4, or "13.00000cm"; other orientations give 26-4, or "22.00000cm". The box
            // ends at 17cm or 26cm.
            string leftFooter = string.Format(this.cultureInfo, "{0:N5}cm", (orientacaoPagina == OrientacaoPagina.Paisagem ? WIDTH : HEIGHT) - 4);
            listaItemsCanGrowtextBoxTypepageFooter.Add(leftFooter);
            listaItemsElementNameCanGrowTypepagePager.Add(ItemsChoiceType18.Left);

            listaItemsCanGrowtextBoxTypepageFooter.Add("4cm");
            listaItemsElementNameCanGrowTypepagePager.Add(ItemsChoiceType18.Width);

            textBoxTypepageFooter.Items = listaItemsCanGrowtextBoxTypepageFooter.ToArray();
            textBoxTypepageFooter.ItemsElementName = listaItemsElementNameCanGrowTypepagePager.ToArray();

            //Filtros
            var textBoxTypepageFooterFilter = GetTextboxType("txtFiltrosValoresInformados", "=Parameters!FiltrosValoresInformados.Value", "Verdana", "8pt", null, null, null, "None", "2pt", null, null, null, null);

            var listaItemsHiddentextBoxTypepageFooterFilter = new List<object>();
            var listaItemsElementNameHiddenpageFooterFilter = new List<ItemsChoiceType18>();
            listaItemsHiddentextBoxTypepageFooterFilter.AddRange(textBoxTypepageFooterFilter.Items);
            listaItemsElementNameHiddenpageFooterFilter.AddRange(textBoxTypepageFooterFilter.ItemsElementName);

            // The 1u literal makes ZIndex an unsigned value, the type the schema element expects.
            listaItemsHiddentextBoxTypepageFooterFilter.Add(1u);
            listaItemsElementNameHiddenpageFooterFilter.Add(ItemsChoiceType18.ZIndex);

            listaItemsHiddentextBoxTypepageFooterFilter.Add("13.32361cm");
            listaItemsElementNameHiddenpageFooterFilter.Add(ItemsChoiceType18.Width);

            //#ITem 3 - Visib Hidden
            var visibilityType = new VisibilityType();
            // Hidden is an expression on the FiltrosHidden parameter, so the caller decides at
            // render time whether the filter text appears.
            visibilityType.Items = new string[1] { "=Parameters!FiltrosHidden.Value" };
            visibilityType.ItemsElementName = new[] { ItemsChoiceType12.Hidden };

            listaItemsHiddentextBoxTypepageFooterFilter.Add(visibilityType);
            listaItemsElementNameHiddenpageFooterFilter.Add(ItemsChoiceType18.Visibility);

            textBoxTypepageFooterFilter.Items = listaItemsHiddentextBoxTypepageFooterFilter.ToArray();
            textBoxTypepageFooterFilter.ItemsElementName = listaItemsElementNameHiddenpageFooterFilter.ToArray();

            reportItemsType.Items = new object[] { textBoxTypepageFooter, textBoxTypepageFooterFilter };
            
            // Footer height 0.6cm, printed on the first and last page, then its report items;
            // paired with the four element names on the next line.
            pageSectionType.Items = new object[] { "0.6cm", true, true, reportItemsType };

            pageSectionType.ItemsElementName = new[] { ItemsChoiceType78.Height, ItemsChoiceType78.PrintOnFirstPage, ItemsChoiceType78.PrintOnLastPage, ItemsChoiceType78.ReportItems };

            //Configura página pra Retrato ou Paisagem
            var pageHeight = "29.7cm";
            // Default size, kept for every orientation except OrientacaoPagina.Retrato.
            var pageWidth = "21cm";

            // OrientacaoPagina.Retrato swaps the values to 21cm high and 29.7cm wide. With 1.27cm
            // side margins that leaves 27.16cm of width, enough for the 26cm tablix used for that
            // orientation.
            if (orientacaoPagina == OrientacaoPagina.Retrato)
            {
                pageHeight = "21cm";
                pageWidth = "29.7cm";
            }

            string leftMargin = "1.27cm";
            string rightMargin = "1.27cm";
            string topMargin = "1.27cm";
            string bottomMargin = "1.27cm";
            string columnSpacing = "0.13cm";

            // Eight items paired with eight element names. The footer section is written as
            // PageFooter, and no page header is defined.
            page.Items = new object[] { pageHeight, pageWidth, leftMargin, rightMargin, topMargin, bottomMargin, columnSpacing, pageSectionType };
            page.ItemsElementName = new ItemsChoiceType79[] { ItemsChoiceType79.PageHeight, ItemsChoiceType79.PageWidth, ItemsChoiceType79.LeftMargin, ItemsChoiceType79.RightMargin, ItemsChoiceType79.TopMargin, ItemsChoiceType79.BottomMargin, ItemsChoiceType79.ColumnSpacing, ItemsChoiceType79.PageFooter };

            return page;
        }

        /// <summary>
        /// Serializes the Report graph to bytes in memory.
        /// </summary>
        private byte[] GetSerializedReport(Report report)
        {
            //Serializar
            var memoryStream = new MemoryStream();
            // UTF8Encoding(false) writes no byte order mark at the start of the output.
            var xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, new UTF8Encoding(false));
            XmlSerializerNamespaces xmlSerializerNamespaces = new XmlSerializerNamespaces();

            //Seta namespaces da ReportDefinition
            string reportDefinitionNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";
            // Only the designer namespace gets an explicit prefix ("rd"). The report definition
            // namespace is passed to the serializer below as the default namespace.
            xmlSerializerNamespaces.Add("rd", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");


            var xmlSerializer = new XmlSerializer(typeof(Report), reportDefinitionNamespace);
            xmlSerializer.Serialize(xmlTextWriter, report, xmlSerializerNamespaces);
            // Flush pushes any buffered output into the stream before its bytes are copied;
            // without it the array can come back short.
            xmlTextWriter.Flush();

            return memoryStream.ToArray();
        }

        /// <summary>
        /// Builds a subreport item. ReportName, Parameters and Visibility are always written, in
        /// that order. Height, Width, Top and ZIndex are appended in that order only when given:
        /// empty or null strings and a null z-index leave the element out.
        /// </summary>
        private SubreportType GetSubreportType(string subreportName,
                                               string subreportHiddenParameterName,
                                               string subreportHeight,
                                               string subreportWidth,
                                               string subreportTop,
                                               uint? subreportZIndex)
        {
            var subreport = new SubreportType { Name = subreportName };

            //#Item 1 - Visibilidade do subreport                                    
            var visibilityType = new VisibilityType();
            // For example, "PageHeaderHidden" becomes "=Parameters!PageHeaderHidden.Value".
            visibilityType.Items = new[] { string.Format("=Parameters!{0}.Value", subreportHiddenParameterName) };
            visibilityType.ItemsElementName = new[] { ItemsChoiceType12.Hidden };

            //#Item 2 - Parametros do subreport
            var parametersType = new ParametersType();
            var parameterType = new ParameterType { Name = "NomeRelatorio" };
            // Passes the main report's NomeRelatorio value through to the subreport's own
            // NomeRelatorio parameter.
            parameterType.Items = new[] { "=Parameters!NomeRelatorio.Value" };
            parameterType.ItemsElementName = new[] { ItemsChoiceType10.Value };
            parametersType.Parameter = new[] { parameterType };

            //#Item 3 - Configuração de estilo do subreport
            var styleType = new StyleType();
            var borderType = new BorderType { Items = new[] { "None" }, ItemsElementName = new ItemsChoiceType7[] { ItemsChoiceType7.Style } };
            styleType.Items = new object[] { borderType };
            styleType.ItemsElementName = new [] { ItemsChoiceType9.Border };

            var listaItems = new List<object>();            
            // The subreportName argument serves as both the item's Name and the ReportName it
            // refers to.
            listaItems.Add(subreportName);
            listaItems.Add(parametersType);
            listaItems.Add(visibilityType);

            var ListElementItems = new List<ItemsChoiceType20>();
            ListElementItems.Add(ItemsChoiceType20.ReportName);
            ListElementItems.Add(ItemsChoiceType20.Parameters);
            ListElementItems.Add(ItemsChoiceType20.Visibility);
            
            if (!string.IsNullOrEmpty(subreportHeight))
            {
                listaItems.Add(subreportHeight);
                ListElementItems.Add(ItemsChoiceType20.Height);
            }

            if (!string.IsNullOrEmpty(subreportWidth))
            {
                listaItems.Add(subreportWidth);
                ListElementItems.Add(ItemsChoiceType20.Width);
            }

            if (!string.IsNullOrEmpty(subreportTop))
            {
                listaItems.Add(subreportTop);
                ListElementItems.Add(ItemsChoiceType20.Top);
            }

            if (subreportZIndex.HasValue)
            {
                // Boxing a uint? that has a value stores the plain uint, so the serializer
                // receives a uint for ZIndex.
                listaItems.Add(subreportZIndex);
                ListElementItems.Add(ItemsChoiceType20.ZIndex);
            }

            subreport.Items = listaItems.ToArray();
            subreport.ItemsElementName = ListElementItems.ToArray();

            return subreport;
        }

        /// <summary>
        /// Looks up the CLR type from the TipoDado description text and returns its full name. If
        /// Type.GetType cannot resolve that text, it returns null and the next member access throws
        /// a NullReferenceException.
        /// </summary>
        private string GetSystemTypeName(TipoDado tipoDadoAtributo)
        {
            return Type.GetType(tipoDadoAtributo.GetDescricao()).UnderlyingSystemType.ToString();
        }

        /// <summary>
        /// The field's Name and its DataField are the same string. The second item carries the type
        /// name produced by GetSystemTypeName.
        /// </summary>
        private FieldType GetFieldType(string dataField, string typeName)
        {
            var field = new FieldType { Name = dataField };

            var typeNameCollections = new FieldTypeNameType { TypeName = typeName };

            // Two items with no ItemsElementName set here.
            field.Items = new object[] { dataField, typeNameCollections };
            return field;
        }

        //Cabeçalho das colunas da linha de cabeçalho de opções
        private TextboxType GetTextboxType(string name,
                                           string value)
        {

            //Textbox type
            var textBoxType = new TextboxType { Name = name };

            //1.1 Paragraphs type            
            var paragraphsType = new ParagraphsType();

            //1.2 Paragraph type
            var paragraphType = new ParagraphType();

            //1.11 TextRuns type
            var textRunsType = new TextRunsType();

            //1.12 TextRun type
            var textRunType = new TextRunType();

            //#Configuração de estilo do texto
            //#Collection for TextRun
            var styleType =
                new StyleType
                {
                    Items = new[] { "Tahoma", "11pt", "Bold", "White" },
                    ItemsElementName = new[] { ItemsChoiceType9.FontFamily, ItemsChoiceType9.FontSize, ItemsChoiceType9.FontWeight, ItemsChoiceType9.Color }
                };

            //17.2.1.16 LocIDStringWithDataType type
            var locIDStringWithDataType = new LocIDStringWithDataTypeAttribute { Value = value };

            // Value first, then its text style, matching the element names on the next line.
            textRunType.Items = new object[] { locIDStringWithDataType, styleType };
            textRunType.ItemsElementName = new[] { ItemsChoiceType15.Value, ItemsChoiceType15.Style };

            //#Configuração opções de estilo do conteiner de texto
            var styleContainerType =
               new StyleType
               {
                   Items = new object[]  {
                       new BorderType { Items = new[] { "#7292cc", "Solid" }, ItemsElementName = new[] { ItemsChoiceType7.Color, ItemsChoiceType7.Style } },
                       "#7292cc", 
                       "2pt", 
                       "2pt", 
                       "2pt", 
                       "2pt"                    
                   },
                   ItemsElementName = new []{ ItemsChoiceType9.Border, ItemsChoiceType9.BackgroundColor, ItemsChoiceType9.PaddingLeft, ItemsChoiceType9.PaddingRight, ItemsChoiceType9.PaddingTop, ItemsChoiceType9.PaddingBottom }
               };

            //Main elements required for textbox
            textRunsType.TextRun = new[] { textRunType };
            
            // One paragraph holding the single text run.
            paragraphType.Items = new object[] { textRunsType };
            paragraphType.ItemsElementName = new[] { ItemsChoiceType16.TextRuns };
            paragraphsType.Paragraph = new[] { paragraphType };

            //Complete textbox
            textBoxType.Items = new object[] { paragraphsType, styleContainerType };
            // Paragraphs, then the container style.
            textBoxType.ItemsElementName = new[] { ItemsChoiceType18.Paragraphs, ItemsChoiceType18.Style };

            return textBoxType;
        }

        //Célula que provê dados da coluna e a formatação da coluna
        private TextboxType GetTextboxType(string name,
                                           string value,
                                           string fontFamily,
                                           string fontSize,
                                           string fontWeight,
                                           string color,
                                           string textboxBorderColor,
                                           string textboxBorderStyle,
                                           string textboxPadding,
                                           string textboxFormat,
                                           string textAlign,
                                           string rowBackgroundColor,
                                           string rowAlternatingBackgroundColor)
        {

            //Textbox type
            var textBoxType = new TextboxType { Name = name };

            //1.1 Paragraphs type            
            var paragraphsType = new ParagraphsType();

            //1.2 Paragraph type
            var paragraphType = new ParagraphType();

            //1.11 TextRuns type
            var textRunsType = new TextRunsType();

            //1.12 TextRun type
            var textRunType = new TextRunType();

            //#Configuração de estilo do texto
            var styleType = new StyleType();
            List<string> listaItemStyleTypeItens = new List<string>();
            List<ItemsChoiceType9> listaItemStyleTypeItensElementName = new List<ItemsChoiceType9>();

            // Text style entries are added in the order FontFamily, FontSize, FontWeight, Color,
            // Format. Each value and its element name are added in the same block, so the two
            // lists stay the same length.
            if (!string.IsNullOrEmpty(fontFamily))
            {
                listaItemStyleTypeItens.Add(fontFamily);
                listaItemStyleTypeItensElementName.Add(ItemsChoiceType9.FontFamily);
            }

            if (!string.IsNullOrEmpty(fontSize))
            {
                listaItemStyleTypeItens.Add(fontSize);
                listaItemStyleTypeItensElementName.Add(ItemsChoiceType9.FontSize);
            }
            if (!string.IsNullOrEmpty(fontWeight))
            {
                listaItemStyleTypeItens.Add(fontWeight);
                listaItemStyleTypeItensElementName.Add(ItemsChoiceType9.FontWeight);
            }
            if (!string.IsNullOrEmpty(color))
            {
                listaItemStyleTypeItens.Add(color);
                listaItemStyleTypeItensElementName.Add(ItemsChoiceType9.Color);
            }
            // textboxFormat is a format string such as "N2" or "C2"; it belongs to the text run's
            // style, not the container's.
            if (!string.IsNullOrEmpty(textboxFormat))
            {
                listaItemStyleTypeItens.Add(textboxFormat);
                listaItemStyleTypeItensElementName.Add(ItemsChoiceType9.Format);
            }

            styleType.Items = listaItemStyleTypeItens.ToArray();
            styleType.ItemsElementName = listaItemStyleTypeItensElementName.ToArray();

            //17.2.1.16 LocIDStringWithDataType type
            var locIDStringWithDataType = new LocIDStringWithDataTypeAttribute { Value = value };

            //Grupo 
            textRunType.Items = new object[] { locIDStringWithDataType, styleType };
            textRunType.ItemsElementName = new[] { ItemsChoiceType15.Value, ItemsChoiceType15.Style };

            //#Configuração opções de estilo do conteiner de texto
            var styleContainer = new StyleType();
            var border = new BorderType();

            var listaBorder = new List<string>();
            var listaBorderElementNames = new List<ItemsChoiceType7>();

            // Border color and style are each optional; with neither, the Border element is still
            // written but empty.
            if (!string.IsNullOrEmpty(textboxBorderColor))
            {
                listaBorder.Add(textboxBorderColor);
                listaBorderElementNames.Add(ItemsChoiceType7.Color);
            }

            if (!string.IsNullOrEmpty(textboxBorderStyle))
            {
                listaBorder.Add(textboxBorderStyle);
                listaBorderElementNames.Add(ItemsChoiceType7.Style);
            }

            //Configura itens da borda do textbox
            border.Items = listaBorder.ToArray();
            border.ItemsElementName = listaBorderElementNames.ToArray();


            //Configura propriedades do estilo do textbox
            List<object> listaItemStyleContaine = new List<object>();
            List<ItemsChoiceType9> listaItemsElementNameStyleContaine = new List<ItemsChoiceType9>();

            // With both colors set, the background becomes an expression on the row number.
            // RowNumber(Nothing) starts at 1, so with Gainsboro and Transparent row 1 is
            // Transparent, row 2 Gainsboro, row 3 Transparent. With only the first color, it is
            // used as is. With only the second color, no background is written.
            if (!string.IsNullOrEmpty(rowBackgroundColor) && !string.IsNullOrEmpty(rowAlternatingBackgroundColor))
            {
                listaItemStyleContaine.Add(String.Format("=Iif(RowNumber(Nothing) Mod 2 = 0, \"{0}\",\"{1}\")", rowBackgroundColor, rowAlternatingBackgroundColor));
                listaItemsElementNameStyleContaine.Add(ItemsChoiceType9.BackgroundColor);
            }
            else if (!string.IsNullOrEmpty(rowBackgroundColor) && string.IsNullOrEmpty(rowAlternatingBackgroundColor))
            {
                listaItemStyleContaine.Add(rowBackgroundColor);
                listaItemsElementNameStyleContaine.Add(ItemsChoiceType9.BackgroundColor);
            }

            // One padding value is written for all four sides: left, right, top, bottom.
            if (!string.IsNullOrEmpty(textboxPadding))
            {
                listaItemStyleContaine.Add(textboxPadding);
                listaItemStyleContaine.Add(textboxPadding);
                listaItemStyleContaine.Add(textboxPadding);
                listaItemStyleContaine.Add(textboxPadding);

                listaItemsElementNameStyleContaine.Add(ItemsChoiceType9.PaddingLeft);
                listaItemsElementNameStyleContaine.Add(ItemsChoiceType9.PaddingRight);
                listaItemsElementNameStyleContaine.Add(ItemsChoiceType9.PaddingTop);
                listaItemsElementNameStyleContaine.Add(ItemsChoiceType9.PaddingBottom);
            }

            // Border is inserted at index 0 after the optional entries, so it always comes first
            // regardless of which other entries were added.
            listaItemStyleContaine.Insert(0, border);
            listaItemsElementNameStyleContaine.Insert(0, ItemsChoiceType9.Border);


            styleContainer.Items = listaItemStyleContaine.ToArray();
            styleContainer.ItemsElementName = listaItemsElementNameStyleContaine.ToArray();


            //Main elements required for textbox
            textRunsType.TextRun = new[] { textRunType };

            var listaParagraphTypes = new List<object>();
            var listaParagraphTypesElementsNames = new List<ItemsChoiceType16>();
            listaParagraphTypes.Add(textRunsType);
            listaParagraphTypesElementsNames.Add(ItemsChoiceType16.TextRuns);

            // Alignment goes on the paragraph's style, not the text run's; it is only added when
            // textAlign is non-empty.
            if (!string.IsNullOrEmpty(textAlign))
            {
                var styleParagraphType = new StyleType { Items = new string[] { textAlign }, ItemsElementName = new[] { ItemsChoiceType9.TextAlign } };
                listaParagraphTypes.Add(styleParagraphType);
                listaParagraphTypesElementsNames.Add(ItemsChoiceType16.Style);
            }

            paragraphType.Items = listaParagraphTypes.ToArray();
            paragraphType.ItemsElementName = listaParagraphTypesElementsNames.ToArray();

            paragraphsType.Paragraph = new[] { paragraphType };

            //Complete textbox
            textBoxType.Items = new object[] { paragraphsType, styleContainer };
            textBoxType.ItemsElementName = new[] { ItemsChoiceType18.Paragraphs, ItemsChoiceType18.Style };

            return textBoxType;
        }

        /// <summary>
        /// Wraps an already built CellContentsType, used for the spanning subreport cells that need
        /// a ColSpan next to their content.
        /// </summary>
        private TablixCellType GetTablixCellType(CellContentsType cellContents)
        {
            return new TablixCellType
            {
                Items = new object[] { cellContents }
            };
        }

        /// <summary>
        /// Builds the CellContentsType from matching item and element-name arrays, then wraps it;
        /// used for the single-textbox cells.
        /// </summary>
        private TablixCellType GetTablixCellType(object[] cellContentsItems, ItemsChoiceType75[] cellContentsItemsElementName)
        {
            var cellContents = new CellContentsType { Items = cellContentsItems, ItemsElementName = cellContentsItemsElementName };

            return new TablixCellType
            {
                Items = new object[] { cellContents }
            };
        }

        /// <summary>
        /// Turns a column name into the identifier used for dataset fields and =Fields!
        /// expressions. A name containing a space is title-cased and its spaces removed. Then every
        /// character other than ASCII letters, digits, %, space, period and underscore is dropped.
        /// "data emissão" becomes "DataEmissão" and then "DataEmisso". A null argument throws on
        /// Contains.
        /// </summary>
        public string FormatarNomeCampoCLS(string rotuloCampo)
        {
            if (rotuloCampo.Contains(" "))
                rotuloCampo = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(rotuloCampo).Replace(" ", null);

            // Runs whether or not the name had spaces, so a name without spaces keeps its case but
            // still loses any character outside the allowed set.
            rotuloCampo = Regex.Replace(rotuloCampo, @"[^a-zA-Z0-9% ._]", string.Empty);

            return rotuloCampo;
        }

        #endregion
    }
}
