/*
 * Maps a table color palette to four hex colors and hands report generation to the injected
 * data-access object, returning the byte array it produces. The two GerarRelatorio overloads
 * funnel into GerarRelatorioTablix, filling in portrait orientation, no palette, and both
 * drilldown flags false. That method resolves the colors first and then makes the single
 * data-access call. The class holds no state beyond the data-access reference.
 */
using System.Collections.Generic;
using Model;
using IBusiness;
using IDataAccess;

namespace Business
{
    public class GeradorRelatorioBusiness : IGeradorRelatorioBusiness
    {
        /// <summary>
        /// Set once by the constructor; every report call and FormatarNomeCampoCLS go through it.
        /// </summary>
        private IGeradorRelatorioDataAccess geradorRelatorioDataAccess;

        public GeradorRelatorioBusiness(IGeradorRelatorioDataAccess geradorRelatorioDataAccess)
        {
            this.geradorRelatorioDataAccess = geradorRelatorioDataAccess;
        }

        /// <summary>
        /// Shortest entry point: portrait page and the SemCor palette, which matches no case in the
        /// switch and so keeps white backgrounds with black text.
        /// </summary>
        public byte[] GerarRelatorio(IEnumerable<CamposRotuloInfo> listaCampos, bool exibirSubtotais)
        {
            return GerarRelatorio(listaCampos, exibirSubtotais, OrientacaoPagina.Retrato, PaletaDeCoresTabela.SemCor);
        }

        /// <summary>
        /// Drilldown and hidden details are always false on this path; only GerarRelatorioTablix
        /// lets callers turn them on.
        /// </summary>
        public byte[] GerarRelatorio(IEnumerable<CamposRotuloInfo> listaCampos, bool exibirSubtotais, OrientacaoPagina orientacaoPagina, PaletaDeCoresTabela corPaleta)
        {
            return GerarRelatorioTablix(listaCampos, corPaleta, exibirSubtotais, false, false, orientacaoPagina);
        }


        public byte[] GerarRelatorioTablix(IEnumerable<CamposRotuloInfo> listaCampos, PaletaDeCoresTabela colorPalette, bool includeSubtotals, bool enableDrilldown, bool detailsHidden, OrientacaoPagina orientacaoPagina)
        {
            string tableHeaderBackgroundColor;
            string tableSubHeaderBackgroundColor;
            string tableHeaderForegroundColor;
            string tableSubHeaderForegroundColor;
            // Colors are resolved before the call because the data-access layer receives them as
            // hex strings, not as the palette enum.
            InterpretarPaletaDeCoresTabela(colorPalette, out tableHeaderBackgroundColor, out tableSubHeaderBackgroundColor, out tableHeaderForegroundColor, out tableSubHeaderForegroundColor);

            return geradorRelatorioDataAccess.GerarRelatorioTablix(listaCampos, tableHeaderBackgroundColor, tableSubHeaderBackgroundColor, tableHeaderForegroundColor, tableSubHeaderForegroundColor, includeSubtotals, enableDrilldown, detailsHidden, orientacaoPagina);
        }

        /// <summary>
        /// Pure pass-through; the label formatting rule lives in the data-access layer.
        /// </summary>
        public string FormatarNomeCampoCLS(string rotuloCampo)
        {
                return geradorRelatorioDataAccess.FormatarNomeCampoCLS(rotuloCampo);
        }

        private void InterpretarPaletaDeCoresTabela(PaletaDeCoresTabela colorPalette, out string tableHeaderBackgroundColor, out string tableSubHeaderBackgroundColor, out string tableHeaderForegroundColor, out string tableSubHeaderForegroundColor)
        {
            // These defaults apply to SemCor and to any palette value not listed below: white
            // header and subheader with black text.
            tableHeaderBackgroundColor = "#ffffff";
            tableSubHeaderBackgroundColor = "#ffffff";
            tableHeaderForegroundColor = "#000000";
            tableSubHeaderForegroundColor = "#000000";
            switch (colorPalette)
            {
                // Each case overwrites all four outputs; for example, Cinza gives a #63759c header
                // with white text and a #b5c7de subheader with black text.
                case PaletaDeCoresTabela.Azul:
                    tableHeaderBackgroundColor = "#6b9ece";
                    tableSubHeaderBackgroundColor = "#738294";
                    tableHeaderForegroundColor = "#ffffff";
                    tableSubHeaderForegroundColor = "#ffffff";
                    break;
                case PaletaDeCoresTabela.Cinza:
                    tableHeaderBackgroundColor = "#63759c";
                    tableSubHeaderBackgroundColor = "#b5c7de";
                    tableHeaderForegroundColor = "#ffffff";
                    tableSubHeaderForegroundColor = "#000000";
                    break;
                case PaletaDeCoresTabela.Verde:
                    tableHeaderBackgroundColor = "#4a714a";
                    tableSubHeaderBackgroundColor = "#a5cba5";
                    tableHeaderForegroundColor = "#ffffff";
                    tableSubHeaderForegroundColor = "#000000";
                    break;
                case PaletaDeCoresTabela.Vermelho:
                    tableHeaderBackgroundColor = "#840000";
                    tableSubHeaderBackgroundColor = "#a52829";
                    tableHeaderForegroundColor = "#ffffff";
                    tableSubHeaderForegroundColor = "#ffffff";
                    break;
                case PaletaDeCoresTabela.Violeta:
                    tableHeaderBackgroundColor = "#8cb2f7";
                    tableSubHeaderBackgroundColor = "#c6dbff";
                    tableHeaderForegroundColor = "#ffffff";
                    tableSubHeaderForegroundColor = "#000000";
                    break;

            }
        }
    }
}
