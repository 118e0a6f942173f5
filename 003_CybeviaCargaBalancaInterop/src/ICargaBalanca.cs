/*
 * Contract for building a scale load: set Modelo, fill Produtos, then call GerarArquivos with the
 * target directory.
 */
using System.Collections.Generic;
using Cybevia.CargaBalanca.Interop.Enums;

namespace Cybevia.CargaBalanca.Interop
{
    public interface ICargaBalanca
    {
        List<BalancaProduto> Produtos { get; }
        bool GerarArquivos(string diretorio);
        ModeloBalancaEnum Modelo { get; set; }
    }
}
