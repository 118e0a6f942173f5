/*
 * Console demo that builds a Toledo scale load with one weighed item and one unit item, each with
 * a sector and a keyboard key. It writes the files into the folder given as the only argument,
 * then prints every file whose name starts with the model name.
 */
using System;
using System.IO;
using Cybevia.CargaBalanca.Interop;
using Cybevia.CargaBalanca.Interop.Enums;

namespace CargaBalancaExemplo
{
    /// <summary>
    /// Exemplo: gera a carga de dois produtos na pasta informada e mostra o arquivo gerado.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // Any argument count other than one prints the usage line and exits with code 1.
            // Success returns 0.
            if (args.Length != 1)
            {
                Console.WriteLine("Uso: mono CargaBalancaExemplo.exe <pasta de saída>");
                return 1;
            }

            var carga = new CargaBalanca { Modelo = ModeloBalancaEnum.modToledo };

            var queijo = new BalancaProduto { Codigo = "101", Descricao = "QUEIJO MUSSARELA KG", Tipo = TipoBalancaEnum.tpvPeso, ValorVenda = 39.9m, Validade = 10, Teclado = 1, Tecla = 1 };
            queijo.Setor.Codigo = 1;
            queijo.Setor.Descricao = "FRIOS";
            carga.Produtos.Add(queijo);

            var pao = new BalancaProduto { Codigo = "202", Descricao = "PAO FRANCES UN", Tipo = TipoBalancaEnum.tpvUnidade, ValorVenda = 0.75m, Validade = 1, Teclado = 1, Tecla = 2 };
            pao.Setor.Codigo = 2;
            pao.Setor.Descricao = "PADARIA";
            carga.Produtos.Add(pao);

            carga.GerarArquivos(args[0]);

            // The pattern uses the enum member's name, so modToledo matches names such as
            // modToledo.txt, which follows the naming the tests check for modFilizola.txt.
            foreach (string arquivo in Directory.GetFiles(args[0], carga.Modelo + ".*"))
            {
                Console.WriteLine("Arquivo gerado: " + arquivo);
                Console.Write(File.ReadAllText(arquivo));
            }
            return 0;
        }
    }
}
