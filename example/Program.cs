/*
 * Builds a field list from the command line, asks GeradorRelatorioProxy for a report layout and
 * writes the returned bytes to the output file. It then prints the formatted name the proxy gives
 * for each column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Model;
using Proxy;

namespace Example
{
    /// <summary>
    /// Gera o layout de um relatório pelo proxy, como um programa chamador faz.
    /// </summary>
    public static class Program
    {
        private const string USO = "uso: Example.exe SAIDA.rdl ORIENTACAO PALETA CAMPO... (CAMPO = coluna;rótulo;TipoDado)";

        public static int Main(string[] args)
        {
            OrientacaoPagina orientacao;
            PaletaDeCoresTabela paleta;
            // Enum.TryParse is case-sensitive here and also accepts numeric text, so "1" passes
            // even if no member has that value.
            if (args.Length < 4 || !Enum.TryParse(args[1], out orientacao) || !Enum.TryParse(args[2], out paleta))
            {
                Console.Error.WriteLine(USO);
                return 1;
            }

            var campos = new List<CamposRotuloInfo>();
            for (int i = 3; i < args.Length; i++)
            {
                // A field needs exactly three parts, so a label containing a semicolon is
                // rejected.
                string[] partes = args[i].Split(';');
                TipoDado tipoDado;
                if (partes.Length != 3 || !Enum.TryParse(partes[2], out tipoDado))
                {
                    Console.Error.WriteLine(USO);
                    return 1;
                }
                campos.Add(new CamposRotuloInfo { CampoColuna = partes[0], Rotulo = partes[1], TipoDados = tipoDado });
            }

            var proxy = new GeradorRelatorioProxy();
            File.WriteAllBytes(args[0], proxy.GerarRelatorio(campos, false, orientacao, paleta));

            foreach (CamposRotuloInfo campo in campos)
                Console.WriteLine(campo.CampoColuna + " -> " + proxy.FormatarNomeCampoCLS(campo.CampoColuna));

            return 0;
        }
    }
}
