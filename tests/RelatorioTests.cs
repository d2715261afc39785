/*
 * Tests report generation: GeradorRelatorioBusiness over GeradorRelatorioDataAccess, and
 * GeradorRelatorioProxy, build RDL 2008 reports from six labelled fields, and the returned bytes
 * are loaded as XML and queried with LINQ to XML. The facts check header colours per palette, page
 * and table sizes per orientation, column widths, formats, field names and types, schema
 * conformance, label-to-field-name formatting and the enum text helpers. The assembly attribute
 * turns off parallel runs for every test class here, so facts sharing singletons such as
 * CacheResolution never overlap.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Business;
using DataAccess;
using Model;
using Proxy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class RelatorioTests
    {
        /// <summary>
        /// Report elements live in the definition namespace, TypeName in the designer one; a query
        /// with the wrong namespace matches nothing.
        /// </summary>
        private static readonly XNamespace rdl = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";
        private static readonly XNamespace rd = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner";

        /// <summary>
        /// One field per TipoDado, in the order the column, format and type assertions follow;
        /// labels with spaces show how field names are formed.
        /// </summary>
        private static readonly CamposRotuloInfo[] campos =
        {
            new CamposRotuloInfo { CampoColuna = "nome cliente", Rotulo = "Cliente", TipoDados = TipoDado.Alfanumerico },
            new CamposRotuloInfo { CampoColuna = "data", Rotulo = "Data", TipoDados = TipoDado.Data },
            new CamposRotuloInfo { CampoColuna = "valor total", Rotulo = "Total", TipoDados = TipoDado.Dinheiro },
            new CamposRotuloInfo { CampoColuna = "taxa", Rotulo = "Taxa", TipoDados = TipoDado.Decimal },
            new CamposRotuloInfo { CampoColuna = "qtd", Rotulo = "Quantidade", TipoDados = TipoDado.Inteiro },
            new CamposRotuloInfo { CampoColuna = "ativo", Rotulo = "Ativo", TipoDados = TipoDado.Booleano },
        };

        private static GeradorRelatorioBusiness NovoBusiness()
        {
            // Built directly rather than through the proxy.
            return new GeradorRelatorioBusiness(new GeradorRelatorioDataAccess());
        }

        private static XDocument Ler(byte[] relatorio)
        {
            return XDocument.Load(new MemoryStream(relatorio));
        }

        private static string[] Valores(XDocument doc, XNamespace ns, string elemento)
        {
            // Texts of all matching descendants in document order, so assertions compare whole
            // sequences.
            return doc.Descendants(ns + elemento).Select(e => e.Value).ToArray();
        }

        /// <summary>
        /// Header textboxes (TextBox0, TextBox1...): background, then text colour.
        /// </summary>
        private static string[] CoresCabecalho(XDocument doc)
        {
            // TextBox0 is the first header cell: its own style gives the background and its
            // TextRun the text colour; Single fails if there is more than one run.
            XElement textbox = doc.Descendants(rdl + "Textbox").First(t => (string)t.Attribute("Name") == "TextBox0");
            return new[]
            {
                textbox.Element(rdl + "Style").Element(rdl + "BackgroundColor").Value,
                textbox.Descendants(rdl + "TextRun").Single().Element(rdl + "Style").Element(rdl + "Color").Value
            };
        }

        private static string[] Tamanhos(XDocument doc)
        {
            // Single requires exactly one PageHeight, PageWidth and Tablix, so a second table
            // would make this helper throw.
            return new[]
            {
                doc.Descendants(rdl + "PageHeight").Single().Value,
                doc.Descendants(rdl + "PageWidth").Single().Value,
                doc.Descendants(rdl + "Tablix").Single().Element(rdl + "Width").Value
            };
        }

        [Fact]
        public void Proxy_PeloResolver_GeraRelatorioEFormataCampo()
        {
            var proxy = new GeradorRelatorioProxy();

            XDocument doc = Ler(proxy.GerarRelatorio(campos, false, OrientacaoPagina.Paisagem, PaletaDeCoresTabela.Azul));

            // Azul gives these header colours, and there is one designer TypeName per field.
            Assert.Equal(new[] { "#6b9ece", "#ffffff" }, CoresCabecalho(doc));
            Assert.Equal(campos.Length, doc.Descendants(rd + "TypeName").Count());
            Assert.Equal("ValorTotal", proxy.FormatarNomeCampoCLS("valor total"));
        }

        [Fact]
        public void GerarRelatorio_FormaCurta_RetratoSemCor()
        {
            XDocument doc = Ler(new GeradorRelatorioProxy().GerarRelatorio(campos, false));

            Assert.Equal(new[] { "#ffffff", "#000000" }, CoresCabecalho(doc));
            // The two-argument overload is expected to give uncoloured headers and the same sizes
            // as an explicit Retrato call.
            Assert.Equal(Tamanhos(Ler(NovoBusiness().GerarRelatorio(campos, false, OrientacaoPagina.Retrato, PaletaDeCoresTabela.Azul))), Tamanhos(doc));
        }

        [Fact]
        public void GerarRelatorioTablix_ColunasFormatosECampos()
        {
            XDocument doc = Ler(NovoBusiness().GerarRelatorioTablix(campos, PaletaDeCoresTabela.Verde, true, true, true, OrientacaoPagina.Paisagem));

            // Widths follow TipoDado: 7.0cm for Alfanumerico, 2.5cm for Data, 3.0cm for the other
            // four.
            Assert.Equal(new[] { "7.0cm", "2.5cm", "3.0cm", "3.0cm", "3.0cm", "3.0cm" }, Valores(doc, rdl, "TablixColumn"));
            // Only four columns carry a Format: Data d, Dinheiro C2, Decimal N2, Inteiro N0; text
            // and Boolean have none.
            Assert.Equal(new[] { "d", "C2", "N2", "N0" }, Valores(doc, rdl, "Format"));
            // Field names go through FormatarNomeCampoCLS, so only labels with spaces change, and
            // value expressions use the formatted name.
            Assert.Equal(new[] { "NomeCliente", "data", "ValorTotal", "taxa", "qtd", "ativo" }, Valores(doc, rdl, "DataField"));
            Assert.Equal(new[] { "System.String", "System.DateTime", "System.Decimal", "System.Decimal", "System.Int32", "System.Boolean" }, Valores(doc, rd, "TypeName"));
            Assert.Contains("=Fields!ValorTotal.Value", Valores(doc, rdl, "Value"));
            Assert.Equal(new[] { "#4a714a", "#ffffff" }, CoresCabecalho(doc));

            // Every row holds one cell per column, the spanning header and footer rows too.
            foreach (XElement row in doc.Descendants(rdl + "TablixRow"))
                Assert.Equal(campos.Length, row.Descendants(rdl + "TablixCell").Count());
            // Each ColSpan equals campos.Length.
            Assert.Equal(new[] { "6", "6" }, Valores(doc, rdl, "ColSpan"));
        }

        /// <summary>
        /// SemCor and Ardosia both give a white header with black text.
        /// </summary>
        [Theory]
        [InlineData(PaletaDeCoresTabela.Vermelho, "#840000", "#ffffff")]
        [InlineData(PaletaDeCoresTabela.SemCor, "#ffffff", "#000000")]
        [InlineData(PaletaDeCoresTabela.Ardosia, "#ffffff", "#000000")]
        public void GerarRelatorio_PaletaDefineCoresDoCabecalho(PaletaDeCoresTabela paleta, string fundo, string texto)
        {
            XDocument doc = Ler(NovoBusiness().GerarRelatorio(campos, false, OrientacaoPagina.Retrato, paleta));

            Assert.Equal(new[] { fundo, texto }, CoresCabecalho(doc));
        }

        /// <summary>
        /// Retrato expects PageHeight 21cm, PageWidth 29.7cm and a 26cm table; Paisagem the sizes
        /// swapped and a 17cm table, compared as exact strings.
        /// </summary>
        [Theory]
        [InlineData(OrientacaoPagina.Retrato, "21cm", "29.7cm", "26.00000cm")]
        [InlineData(OrientacaoPagina.Paisagem, "29.7cm", "21cm", "17.00000cm")]
        public void GerarRelatorio_OrientacaoDefineTamanhos(OrientacaoPagina orientacao, string altura, string largura, string larguraTabela)
        {
            XDocument doc = Ler(NovoBusiness().GerarRelatorio(campos, false, orientacao, PaletaDeCoresTabela.SemCor));

            Assert.Equal(new[] { altura, largura, larguraTabela }, Tamanhos(doc));
        }

        [Theory]
        [InlineData(OrientacaoPagina.Retrato, PaletaDeCoresTabela.SemCor)]
        [InlineData(OrientacaoPagina.Paisagem, PaletaDeCoresTabela.Violeta)]
        public void GerarRelatorio_ValidaNoEsquemaRdl2008(OrientacaoPagina orientacao, PaletaDeCoresTabela paleta)
        {
            // The schema path climbs five folders from the test output directory; with
            // ValidationType.Schema any violation throws while reading, so the empty loop is the
            // whole check.
            string esquema = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../../shared/rdl-2008-01.xsd");
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.Schemas.Add(null, esquema);

            using (XmlReader reader = XmlReader.Create(new MemoryStream(NovoBusiness().GerarRelatorio(campos, true, orientacao, paleta)), settings))
                while (reader.Read()) { }
        }

        /// <summary>
        /// Words split by spaces are capitalised and joined; a label without spaces keeps its case,
        /// as codCliente shows. Hyphen, slash and accented letters such as ç and á are dropped,
        /// while _, . and % stay.
        /// </summary>
        [Theory]
        [InlineData("valor total", "ValorTotal")]
        [InlineData("preço unitário", "PreoUnitrio")]
        [InlineData("codCliente", "codCliente")]
        [InlineData("a-b/c_d.e%", "abc_d.e%")]
        public void FormatarNomeCampoCLS_TitleCaseSemEspacosNemAcentos(string rotulo, string esperado)
        {
            Assert.Equal(esperado, NovoBusiness().FormatarNomeCampoCLS(rotulo));
        }

        [Fact]
        public void EnumExtensions_LeemDisplayAttribute()
        {
            Assert.Equal("Word", FormatoExportacao.Word.GetNome());
            Assert.Equal("Word 97-2003", FormatoExportacao.Word_2003.GetNome());
            Assert.Equal("application/pdf", FormatoExportacao.PDF.GetDescricao());
            Assert.Equal("EXCELOPENXML", FormatoExportacao.Excel.GetAbreviacao());
            Assert.Equal("Alfanumérico", TipoDado.Alfanumerico.GetNome());
            Assert.Equal("System.Decimal", TipoDado.Dinheiro.GetDescricao());
            Assert.Equal("DateTime", TipoDado.Data.GetAbreviacao());
            // An undefined value such as 99 yields an empty string instead of throwing.
            Assert.Equal(string.Empty, ((TipoDado)99).GetNome());
            Assert.Equal("Header", TipoConfiguracao.Header.GetDescricao());

            // No member names a group, so a null group gives every member and a named one none.
            Assert.Equal(6, TipoDado.Inteiro.GetByGroup(null).Count());
            Assert.Empty(FormatoExportacao.PDF.GetByGroup("Imagem"));
        }
    }
}
