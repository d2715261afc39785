using System.Collections.Generic;
using Model;

namespace IBusiness
{
    /// <summary>
    /// Contrato da camada de negócio dos relatórios, implementado pelo business e pelo proxy.
    /// </summary>
    public interface IGeradorRelatorioBusiness
    {
        byte[] GerarRelatorio(IEnumerable<CamposRotuloInfo> listaCampos, bool exibirSubtotais);

        byte[] GerarRelatorio(IEnumerable<CamposRotuloInfo> listaCampos, bool exibirSubtotais, OrientacaoPagina orientacaoPagina, PaletaDeCoresTabela corPaleta);

        string FormatarNomeCampoCLS(string rotuloCampo);
    }
}
