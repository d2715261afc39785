/*
 * Exercises the shared framework layer with one fact per area: configuration-driven dependency
 * resolution, the singleton cache, trace logging, attribute-driven validation and display texts,
 * change tracking in ModelList, data-reader mapping, search filters and sorts rendered as SQL
 * text, the string cipher and the lambda-to-WHERE translator. Most facts use the Cliente model
 * from Modelos.cs, whose attributes supply the column names, labels, defaults and rules the
 * assertions expect. CacheResolution.Instance is process-wide state: the cache fact flushes and
 * disposes it, and the data-reader fact reads the mapping entry stored there, so these facts
 * depend on tests not running at once, which the assembly attribute in RelatorioTests.cs sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Business;
using Dual.Framework.Common.Cache;
using Dual.Framework.Common.Cryptography;
using Dual.Framework.Common.Enumerators;
using Dual.Framework.Common.Extensions;
using Dual.Framework.Common.LambdaTranslator;
using Dual.Framework.Common.Logging;
using Dual.Framework.Common.Model;
using Dual.Framework.Common.Search;
using Dual.Framework.Common.Validation;
using IBusiness;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// Three clients with codes 1 to 3, built anew on each call so facts that change tracking
        /// state never share instances; the combo and ModelList facts rely on this order.
        /// </summary>
        private static Cliente[] Clientes()
        {
            return new[]
            {
                new Cliente { Codigo = 1, Nome = "Ana" },
                new Cliente { Codigo = 2, Nome = "Bia" },
                new Cliente { Codigo = 3, Nome = "Caio" },
            };
        }

        [Fact]
        public void DependencyResolution_ResolveEBuildUpPelaConfiguracao()
        {
            DependencyResolution resolver = DependencyResolution.Instance;

            // Assert.IsType checks the exact type, so Resolve in both its generic and Type-taking
            // forms must return the mapped concrete class, not merely something assignable.
            Assert.IsType<DefaultValidator>(resolver.Resolve<IValidator>());
            Assert.IsType<GeradorRelatorioBusiness>(resolver.Resolve(typeof(IGeradorRelatorioBusiness)));
            var cliente = new Cliente();
            // BuildUp must hand back the very instance it was given, which Assert.Same checks by
            // reference.
            Assert.Same(cliente, resolver.BuildUp(typeof(Cliente), cliente));
        }

        [Fact]
        public void CacheResolution_AddSubstituiELeituraAusenteENula()
        {
            CacheResolution cache = CacheResolution.Instance;
            // The cache is a singleton shared with other facts, such as the mapping entry the
            // data-reader fact leaves under the class name, so it is emptied first.
            cache.Flush();

            cache.Add("a", 1);
            // Adding an existing key replaces its value rather than throwing or keeping both:
            // after these three adds "a" holds 2 and the count is 2, not 3.
            cache.Add("a", 2);
            cache.Add("b", 3);
            Assert.Equal(2, cache["a"]);
            Assert.Equal(2, cache.Count);
            // A key never added reads as null rather than throwing; the same holds after Remove
            // below.
            Assert.Null(cache["c"]);

            cache.Remove("a");
            Assert.Null(cache["a"]);
            Assert.Equal(1, cache.Count);

            cache.Dispose();
            Assert.Equal(0, CacheResolution.Instance.Count);
        }

        [Fact]
        public void LoggerResolution_EscreveNosListenersDoTrace()
        {
            var saida = new StringWriter();
            var listener = new TextWriterTraceListener(saida);
            // The listener writes into an in-memory writer so the text LoggerResolution sends to
            // Trace.Listeners can be inspected.
            Trace.Listeners.Add(listener);
            try
            {
                LoggerResolution.Write("Relatório gerado", Category.Trace, Priority.High);
            }
            finally
            {
                // Removing the listener in finally keeps it from capturing later trace output even
                // if Write throws.
                Trace.Listeners.Remove(listener);
            }

            string linha = saida.ToString();
            Assert.Contains("Relatório gerado", linha);
            Assert.Contains("Trace", linha);
            Assert.Contains("3", linha);
        }

        [Fact]
        public void ModelBase_ValidaPelosAtributosEDepoisDeCorrigido()
        {
            // Each property breaks one rule: Nome has 10 characters against a limit of 5, Email
            // lacks an at sign, Apelido is only spaces, and Documento and Telefone stay null.
            var cliente = new Cliente { Nome = "Nome longo", Email = "sem-arroba", Apelido = "  " };

            Assert.False(cliente.IsValid());
            // Error holds one "Property - message" line per failure, joined with
            // Environment.NewLine; RemoveEmptyEntries also drops a trailing separator.
            string[] erros = cliente.Error.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // The order follows Cliente's declarations. In "{0} passa de {1}" {0} takes the
            // display text and {1} the limit, giving "Nome passa de 5"; Email's {0} comes from the
            // resource, whitespace counts as missing for StringRequired, and Telefone, lacking an
            // ErrorMessage, gets the default wording that names the property.
            Assert.Equal(new[]
            {
                "Nome - Nome passa de 5",
                "Email - E-mail do cliente inválido",
                "Apelido - Apelido obrigatório",
                "Documento - Documento obrigatório",
                "Telefone - The Telefone field is required."
            }, erros);

            cliente.Nome = "Ana";
            cliente.Email = "ana@exemplo.com";
            cliente.Apelido = "Aninha";
            cliente.Documento = "123";
            cliente.Telefone = "5555";
            Assert.True(cliente.IsValid());
            Assert.Empty(cliente.ValidatorResults);
            // Once every rule holds, Error is an empty string, not null.
            Assert.Equal(string.Empty, cliente.Error);
        }

        [Fact]
        public void ModelList_RegistraCriadosAlteradosEExcluidos()
        {
            Cliente[] clientes = Clientes();
            ModelList<Cliente> lista = clientes.ToModelList();
            var novo = new Cliente { Codigo = 4 };
            // novo is appended at index 3 already marked Created.
            lista.LoadItem(lista.Count, novo, TrackingInfoEnum.Created);
            var alterado = new Cliente { Codigo = 22 };

            // Index 1 holds code 2; the replacement is marked Updated.
            lista.Update(1, alterado);
            // Removing a loaded item marks it Deleted and keeps it among the changes.
            lista.Remove(clientes[2]);
            // novo was only Created, so removing it drops it from the change set entirely.
            lista.Remove(novo);

            // Here the Updated item still in the list comes before the Deleted one.
            Assert.Equal(new[] { alterado, clientes[2] }, lista.GetChanges());
            Assert.Equal(TrackingInfoEnum.Updated, alterado.TrackingState);
            Assert.Equal(TrackingInfoEnum.Deleted, clientes[2].TrackingState);

            // A replacement keeps the pending state of the item it replaces.
            var outro = new Cliente();
            // The list is now [clientes[0], alterado]; outro takes alterado's place and state, and
            // alterado no longer counts as a change.
            lista.Update(1, outro);
            Assert.Equal(TrackingInfoEnum.Updated, outro.TrackingState);
            // The list becomes [new Created item, clientes[0], outro], and substituto then
            // replaces the Created item at index 0.
            lista.LoadItem(0, new Cliente(), TrackingInfoEnum.Created);
            var substituto = new Cliente();
            lista.Update(0, substituto);
            Assert.Equal(TrackingInfoEnum.Created, substituto.TrackingState);

            // Clear tracks each item as Remove does.
            lista.Clear();
            // substituto, being Created, vanishes as novo did, while clientes[0] and outro join
            // clientes[2] as deletions in list order.
            Assert.Equal(new[] { clientes[2], clientes[0], outro }, lista.GetChanges());
        }

        [Fact]
        public void ModelReflection_TextosDeExibicaoEFiltros()
        {
            // Keys are property names: Codigo's text comes from its attribute, Email's from the
            // Recursos resource, and Documento, lacking DisplayText, falls back to its own name.
            Dictionary<string, string> textos = ModelReflection<Cliente>.GetDisplayTexts();
            Assert.Equal("Código", textos["Codigo"]);
            Assert.Equal("E-mail do cliente", textos["Email"]);
            Assert.Equal("Documento", textos["Documento"]);

            // true narrows to primary-key properties, here only Codigo with IsPrimaryKey; false
            // still includes Nome.
            Assert.Equal(new[] { "Codigo" }, ModelReflection<Cliente>.GetDisplayTexts(true).Keys);
            Assert.True(ModelReflection<Cliente>.GetDisplayTexts(false).ContainsKey("Nome"));

            Assert.Equal("E-mail do cliente", ModelReflection<Cliente>.GetDisplayText("Email"));
            Assert.Equal("Documento", ModelReflection<Cliente>.GetDisplayText("Documento"));
            // The error-message lookup falls back to the property name as well.
            Assert.Equal("Documento", ModelReflection<Cliente>.GetErrorMessage("Documento"));
            Assert.Equal("Cadastro de clientes", ModelReflection<Cliente>.GetModelDisplayText());

            // ntext, enum, unlabelled and scaffold-hidden properties are no filters.
            Assert.Equal(new[] { "Codigo", "Nome", "Apelido" }, ModelReflection<Cliente>.GetFilteringItems().Keys);

            string tipo, criterio;
            // The type is the property's CLR type name; strings take LIKE and Int32 takes =.
            ModelReflection<Cliente>.GetFilterParameters("Nome", out tipo, out criterio);
            Assert.Equal(new[] { "String", "LIKE" }, new[] { tipo, criterio });
            ModelReflection<Cliente>.GetFilterParameters("Codigo", out tipo, out criterio);
            Assert.Equal(new[] { "Int32", "=" }, new[] { tipo, criterio });
        }

        [Fact]
        public void ModelExtension_ComboEDataSet()
        {
            // The CodeModeloToCombo property (Codigo) becomes Identificador and the
            // NameModeloToCombo one (Nome) becomes Nome, in input order.
            MSourceCombo[] combo = Clientes().ToMSourceCombo().ToArray();
            Assert.Equal(new[] { 1, 2, 3 }, combo.Select(c => c.Identificador));
            Assert.Equal(new[] { "Ana", "Bia", "Caio" }, combo.Select(c => c.Nome));

            DataSet dataSet = combo.ToDataSet("Combo");
            DataTable tabela = dataSet.Tables["Combo"];
            Assert.Equal(new[] { "Identificador", "Nome" }, tabela.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("Caio", tabela.Rows[2]["Nome"]);
            // An empty table name is rejected with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => combo.ToDataSet(""));
        }

        /// <summary>
        /// Two rows whose nulls sit in different columns, the first lacking an e-mail and the
        /// second a name, so both the DefaultValue path and the plain null path are hit.
        /// </summary>
        private static IDataReader Leitor()
        {
            var tabela = new DataTable();
            tabela.Columns.Add("cod_cliente", typeof(int));
            tabela.Columns.Add("nm_cliente", typeof(string));
            tabela.Columns.Add("ds_email", typeof(string));
            tabela.Columns.Add("st_ativo", typeof(int));
            tabela.Rows.Add(1, "Ana", DBNull.Value, 1);
            tabela.Rows.Add(2, DBNull.Value, "b@x.com", 0);
            return tabela.CreateDataReader();
        }

        [Fact]
        public void DatabaseExtension_PreencheObjetosPeloDataMapping()
        {
            Database database = null;
            // FillCollection is an extension method, so it can be called on a null Database
            // reference; rows come only from the reader, matched to properties by each DataMapping
            // Name.
            Cliente[] clientes = database.FillCollection<Cliente>(Leitor()).ToArray();

            Assert.Equal(new[] { 1, 2 }, clientes.Select(c => c.Codigo));
            // DBNull in nm_cliente yields the mapping's DefaultValue, while DBNull in ds_email,
            // which has no default, leaves Email null.
            Assert.Equal(new[] { "Ana", "(sem nome)" }, clientes.Select(c => c.Nome));
            // The st_ativo values 1 and 0 read back as NAO and SIM respectively.
            Assert.Equal(new[] { "NAO", "SIM" }, clientes.Select(c => c.Ativo.ToString()));
            Assert.Null(clientes[0].Email);

            IDataReader leitor = Leitor();
            Assert.Equal("Ana", database.FillObject<Cliente>(leitor).Nome);
            // FillObject returns the first row's object and leaves the reader closed.
            Assert.True(leitor.IsClosed);
            // GetFieldName maps a Storage field name to its column Name.
            Assert.Equal("nm_cliente", database.GetFieldName<Cliente>("_nome"));

            Assert.NotNull(CacheResolution.Instance["Cliente"]);
            // Mapping info built above is cached under the type name, and ClearCache removes that
            // entry.
            MappingInfoCache.ClearCache("Cliente");
            Assert.Null(CacheResolution.Instance["Cliente"]);
        }

        /// <summary>
        /// A filter's Union joins it to the one before it and a group's Union to the previous
        /// group, so the first of each has none. The first group pairs a Decimal written with dot
        /// thousands and comma decimals with a name LIKE; the second pairs a DateTime with a
        /// Boolean written in Portuguese.
        /// </summary>
        private static GroupCollection Grupos()
        {
            var primeiro = new FilterCollection();
            primeiro.Add(new FilterInfo(new SearchInfo("1.234,5", "VALOR", "Valor", ">=", "Decimal")));
            primeiro.Add(new FilterInfo(new SearchInfo("ana", "NOME", "LIKE", typeof(string)), Union.AND));
            var segundo = new FilterCollection();
            segundo.Add(new FilterInfo(new SearchInfo("2024-03-01", "DATA", "<", typeof(DateTime))));
            segundo.Add(new FilterInfo(new SearchInfo("verdadeiro", "ATIVO", "=", "Boolean"), Union.OR));

            var grupos = new GroupCollection();
            grupos.Add(new GroupInfo(primeiro));
            grupos.Add(new GroupInfo(segundo, Union.AND));
            return grupos;
        }

        [Fact]
        public void Search_GruposMontamWhere()
        {
            GroupCollection grupos = Grupos();

            // "1.234,5" becomes 1234.5, LIKE wraps the text in % on both sides, the date is quoted
            // with a time part and "verdadeiro" becomes 1; each group is parenthesised.
            Assert.Equal("WHERE (VALOR >= 1234.5 AND NOME LIKE '%ana%') AND (DATA < '2024-03-01 00:00:00' OR ATIVO = 1)", grupos.ToString());

            GroupCollection copia = grupos.Clone();
            // Every column gets prefix C except DATA, which the dictionary sends to P; the last
            // assert shows the original keeps unprefixed columns, so the clone does not share
            // filters with it.
            copia.DefineTables("C", new Dictionary<string, string> { { "DATA", "P" } });
            Assert.Equal("WHERE (C.VALOR >= 1234.5 AND C.NOME LIKE '%ana%') AND (P.DATA < '2024-03-01 00:00:00' OR C.ATIVO = 1)", copia.ToString());
            Assert.StartsWith("WHERE (VALOR", grupos.ToString());
        }

        [Fact]
        public void Search_RegrasDeCriterioETexto()
        {
            // ApplicationException is thrown for LIKE on a number, for text that is not numeric or
            // only partly so ("12abc", "1,5abc"), and for an unrecognised Boolean text.
            Assert.Throws<ApplicationException>(() => SearchInfo.GetWhereStatement(new SearchInfo("5", "QTD", "LIKE", "Int32")));
            Assert.Throws<ApplicationException>(() => SearchInfo.GetWhereStatement(new SearchInfo("abc", "QTD", "=", "Int32")));
            Assert.Throws<ApplicationException>(() => SearchInfo.GetWhereStatement(new SearchInfo("12abc", "QTD", "=", "Int32")));
            Assert.Throws<ApplicationException>(() => SearchInfo.GetWhereStatement(new SearchInfo("1,5abc", "VALOR", "=", "Decimal")));
            Assert.Throws<ApplicationException>(() => SearchInfo.GetWhereStatement(new SearchInfo("talvez", "ATIVO", "=", "Boolean")));
            // The text "null" with IS renders as IS NULL rather than as a quoted value.
            Assert.Equal("QTD IS NULL", SearchInfo.GetWhereStatement(new SearchInfo("null", "QTD", "IS", "Int32")));
            Assert.Equal("QTD <> -7", SearchInfo.GetWhereStatement(new SearchInfo(-7, "QTD", "<>", typeof(int))));
            // Empty search text yields null, so such a filter adds no condition; a collection with
            // no groups renders without WHERE.
            Assert.Null(SearchInfo.GetWhereStatement(new SearchInfo("", "QTD", "=", "Int32")));
            Assert.Equal("WHERE (NOME = 'Ana')", new SearchInfo("Ana", "NOME", "=", "String").ToGroupCollection().ToString());
            Assert.Equal(string.Empty, new GroupCollection().ToString());

            // Offered criteria depend on the type name: four for String in this order, six for
            // DateTime, none for Boolean.
            Assert.Equal(new[] { "LIKE", "NOT LIKE", "=", "<>" }, SearchInfo.GetCriterias("String").Select(c => c.Value));
            Assert.Equal(6, SearchInfo.GetCriterias("DateTime").Count);
            Assert.Empty(SearchInfo.GetCriterias("Boolean"));
        }

        [Fact]
        public void SearchInfo_ParseDesfazToString()
        {
            var original = new SearchInfo("ana", "NOME", "Nome", "LIKE", "String");

            // ToString keeps all five fields so Parse rebuilds an equal object. Empty text fails
            // with ArgumentException, while one word, or two joined by a no-break space, fails
            // with FormatException.
            SearchInfo lido = SearchInfo.Parse(original.ToString());

            Assert.Equal(original.GetHashCode(), lido.GetHashCode());
            Assert.Equal(new[] { "ana", "NOME", "Nome", "LIKE", "String" }, new[] { lido.SearchText, lido.DataField, lido.DisplayName, lido.Criteria, lido.DataType });
            Assert.Throws<ArgumentException>(() => SearchInfo.Parse(""));
            Assert.Throws<FormatException>(() => SearchInfo.Parse("ana"));
            Assert.Throws<FormatException>(() => SearchInfo.Parse("ana\u00A0NOME"));
        }

        [Fact]
        public void SortInfo_OrdenacaoEColecao()
        {
            var ordem = new SortInfo("Nome", "NOME", OrderType.DESC);

            SortCollection colecao = ordem.ToSortCollection();

            // SortInfo renders as data field then direction, and Clone keeps both.
            Assert.Equal("NOME DESC", ordem.ToString());
            Assert.True(colecao.Contains(ordem));
            Assert.Equal(0, colecao.IndexOf(ordem));
            Assert.Equal("NOME DESC", colecao[0].Clone().ToString());
        }

        [Fact]
        public void Cryptography_CifraEDecifraComAChave()
        {
            // The key goes to the constructor; writing StrNormal fills StrEncrypty and writing
            // StrEncrypty fills StrNormal.
            var cifra = new Cryptography(1234) { StrNormal = "Senha Secreta 123" };

            Assert.NotEqual("Senha Secreta 123", cifra.StrEncrypty);
            Assert.Equal("Senha Secreta 123", new Cryptography(1234) { StrEncrypty = cifra.StrEncrypty }.StrNormal);
            Assert.NotEqual("Senha Secreta 123", new Cryptography(4321) { StrEncrypty = cifra.StrEncrypty }.StrNormal);
            // Neither another key nor the parameterless constructor may reproduce key 1234's
            // results.
            Assert.NotEqual(cifra.StrEncrypty, new Cryptography { StrNormal = "Senha Secreta 123" }.StrEncrypty);
        }

        [Fact]
        public void Cryptography_TipoRetornoFiltraCaracteres()
        {
            // 200 characters cycling a to z make the cipher output long enough to contain control
            // characters, which the last assert needs.
            string texto = new string(Enumerable.Range(0, 200).Select(i => (char)('a' + i % 26)).ToArray());
            string tudo = new Cryptography(7) { StrNormal = texto }.StrEncrypty;
            string semNull = new Cryptography(7, RetornoChr.trSemNull) { StrNormal = texto }.StrEncrypty;
            string maior31 = new Cryptography(7, RetornoChr.trMaiorChr31) { StrNormal = texto }.StrEncrypty;

            // trSemNull strips only NUL characters and trMaiorChr31 keeps only characters above
            // 31, the rest in unchanged order.
            Assert.Equal(tudo.Replace("\0", ""), semNull);
            Assert.Equal(new string(tudo.Where(c => c > 31).ToArray()), maior31);
            Assert.True(maior31.Length < tudo.Length);
        }

        [Fact]
        public void HierarchicalCollection_DevolveOsItensHierarquicos()
        {
            var no = new No();
            var colecao = new HierarchicalCollection<No> { no };

            Assert.Same(no, colecao.GetHierarchyData(colecao[0]));
            // An IHierarchyData item comes back unchanged; any other object, such as a string,
            // gives null.
            Assert.Null(colecao.GetHierarchyData("texto"));
        }

        [Fact]
        public void DataExtensions_IncluirDevolveASequencia()
        {
            Cliente[] clientes = Clientes();

            // Incluir returns the very sequence it gets, leaving the items untouched.
            Assert.Same(clientes, clientes.Incluir("Nome"));
        }

        [Fact]
        public void WhereTranslator_TraduzLambdaParaWhere()
        {
            var tradutor = new WhereTranslator(new Cliente());
            Expression<Func<Cliente, bool>> criterio = c => c.Codigo == 5 && c.Email == null && c.Nome.StartsWith("A");

            tradutor.Translate(criterio);

            // CLI comes from Cliente's DataTable attribute and bracketed columns from DataMapping
            // Name; StartsWith becomes LIKE with a trailing '%', and the null comparison becomes
            // IS NULL yet still uses up @p1.
            Assert.Equal("(((CLI.[cod_cliente] = @p0) AND (CLI.[ds_email] IS NULL)) AND CLI.[nm_cliente] LIKE @p2 + '%' )", tradutor.WhereClause);

            // An enum compared with a value, and values read from captured variables.
            string email = null;
            var filtro = new Cliente { Nome = "Ana" };
            tradutor = new WhereTranslator(new Cliente());
            // The enum comparison and the member of captured filtro become parameters, while the
            // captured null email renders as IS NULL.
            tradutor.Translate((Expression<Func<Cliente, bool>>)(c => c.Ativo == AtivoEnum.SIM && c.Email == email && c.Nome == filtro.Nome));
            Assert.Equal("(((CLI.[st_ativo] = @p0) AND (CLI.[ds_email] IS NULL)) AND (CLI.[nm_cliente] = @p2))", tradutor.WhereClause);
            // Arithmetic on a column, here Codigo + 1, raises NotSupportedException.
            Assert.Throws<NotSupportedException>(() => new WhereTranslator(new Cliente()).Translate((Expression<Func<Cliente, bool>>)(c => c.Codigo + 1 > 2)));
        }
    }
}
