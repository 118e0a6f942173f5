/*
 * xUnit tests of CargaBalanca.GerarArquivos. They cover the line format and value truncation of a
 * Filizola load, an exception carrying the library's message for a rejected item with no file left
 * behind, and an exception naming a missing output folder. Each test writes into its own new temp
 * folder.
 */
using System;
using System.IO;
using Cybevia.CargaBalanca.Interop;
using Cybevia.CargaBalanca.Interop.Enums;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    public class CargaBalancaTests
    {
        /// <summary>
        /// Fixes shelf life, keyboard, key and sector (7, ACOUGUE), so only code, price and type
        /// differ between products.
        /// </summary>
        private static BalancaProduto Produto(string codigo, decimal valor, TipoBalancaEnum tipo = TipoBalancaEnum.tpvPeso)
        {
            var p = new BalancaProduto { Codigo = codigo, Descricao = "PRODUTO " + codigo, Tipo = tipo, ValorVenda = valor, Validade = 5, Teclado = 1, Tecla = 3 };
            p.Setor.Codigo = 7;
            p.Setor.Descricao = "ACOUGUE";
            return p;
        }

        private static string Pasta()
        {
            string pasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        [Fact]
        public void GerarArquivos_GravaOsProdutosComValorTruncado()
        {
            var carga = new CargaBalanca { Modelo = ModeloBalancaEnum.modFilizola };
            carga.Produtos.Add(Produto("1", 12.3459m));
            carga.Produtos.Add(Produto("2", 5m, TipoBalancaEnum.tpvUnidade));
            string pasta = Pasta();

            Assert.True(carga.GerarArquivos(pasta));

            string[] linhas = File.ReadAllLines(Path.Combine(pasta, "modFilizola.txt"));
            // Worked through: 12.3459 is written as 12.345, cut after three decimals rather than
            // rounded to 12.346, and 5 becomes 5.000. The fields after the first are type, code,
            // description, shelf life, keyboard, key, sector code and name, and value.
            Assert.Equal(new[] { "0|tpvPeso|1|PRODUTO 1|5|1|3|7|ACOUGUE|12.345", "0|tpvUnidade|2|PRODUTO 2|5|1|3|7|ACOUGUE|5.000" }, linhas);
        }

        [Fact]
        public void GerarArquivos_ItemRejeitadoLancaAMensagemDaBiblioteca()
        {
            var carga = new CargaBalanca { Modelo = ModeloBalancaEnum.modUrano };
            // Casting 99 gives a TipoBalancaEnum value with no named member. The library rejects
            // it and its message must mention 99.
            carga.Produtos.Add(Produto("1", 1m, (TipoBalancaEnum)99));
            string pasta = Pasta();

            var erro = Assert.Throws<Exception>(() => carga.GerarArquivos(pasta));
            Assert.Contains("99", erro.Message);
            Assert.Empty(Directory.GetFiles(pasta));
        }

        [Fact]
        public void GerarArquivos_PastaInexistenteLanca()
        {
            var carga = new CargaBalanca { Modelo = ModeloBalancaEnum.modToledo };
            carga.Produtos.Add(Produto("1", 1m));

            var erro = Assert.Throws<Exception>(() => carga.GerarArquivos(Path.Combine(Pasta(), "nao_existe")));
            Assert.Contains("nao_existe", erro.Message);
        }
    }
}
