/*
 * Passes every report-generation and field-name-formatting call unchanged to an
 * IGeradorRelatorioBusiness implementation taken from the dependency resolver, adding no logic of
 * its own.
 */
using System;
using System.Collections.Generic;
using IBusiness;
using Model;

namespace Proxy
{
    public class GeradorRelatorioProxy: IGeradorRelatorioBusiness
    {
        /// <summary>
        /// Resolved once per proxy instance when it is constructed, and reused for all later calls.
        /// </summary>
        private IGeradorRelatorioBusiness repository = Dual.Framework.Common.Model.DependencyResolution.Instance.Resolve<IGeradorRelatorioBusiness>();

        public Byte[] GerarRelatorio(IEnumerable<CamposRotuloInfo> listaCampos, Boolean exibirSubtotais)
        {
            return repository.GerarRelatorio(listaCampos, exibirSubtotais);
        }
        /// <summary>
        /// Orientation and palette go through as given; no defaults are applied here.
        /// </summary>
        public Byte[] GerarRelatorio(IEnumerable<CamposRotuloInfo> listaCampos, Boolean exibirSubtotais, OrientacaoPagina orientacaoPagina, PaletaDeCoresTabela corPaleta){
            return repository.GerarRelatorio(listaCampos, exibirSubtotais, orientacaoPagina, corPaleta);
        }

        public string FormatarNomeCampoCLS(string rotuloCampo)
        {
            return repository.FormatarNomeCampoCLS(rotuloCampo);
        }
    }
}
