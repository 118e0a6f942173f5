/*
 * Collects scale products in memory and passes them to a native library that writes load files for
 * the chosen scale model. GerarArquivos makes the calls in a fixed order: initialize with the
 * model, clear the items, add each product, then generate the files into a directory. Every native
 * call returns a pointer to an ANSI status text. Any text other than "OK" becomes an exception
 * message and stops the sequence.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cybevia.CargaBalanca.Interop.Enums;

namespace Cybevia.CargaBalanca.Interop
{
    public class CargaBalanca : ICargaBalanca
    {
        /// <summary>
        /// Each entry point reports its result as a pointer to a status string, not as a numeric
        /// code, and ChecarRetorno reads that string.
        /// </summary>
        [DllImport("Cybevia.CargaBalanca.dll", EntryPoint = "Inicializar", SetLastError = true)]
        public static extern IntPtr DLLInicializar([MarshalAs(UnmanagedType.LPStr)] string AModelo);

        [DllImport("Cybevia.CargaBalanca.dll", EntryPoint = "LimparItems", SetLastError = true)]
        public static extern IntPtr DLLLimparItems();

        /// <summary>
        /// Every field except the price crosses as a string, so callers convert numbers and enums
        /// to text first; the price goes as a double.
        /// </summary>
        [DllImport("Cybevia.CargaBalanca.dll", EntryPoint = "AdicionarItem", SetLastError = true)]
        public static extern IntPtr DLLAdicionarItem([MarshalAs(UnmanagedType.LPStr)] string AModeloEtiqueta, [MarshalAs(UnmanagedType.LPStr)] string ATipo, [MarshalAs(UnmanagedType.LPStr)] string ACodigo, [MarshalAs(UnmanagedType.LPStr)] string ADescricao, [MarshalAs(UnmanagedType.LPStr)] string AValidade, [MarshalAs(UnmanagedType.LPStr)] string ATeclado, [MarshalAs(UnmanagedType.LPStr)] string ATecla, [MarshalAs(UnmanagedType.LPStr)] string ASetorCodigo, [MarshalAs(UnmanagedType.LPStr)] string ASetorDescricao, double AValorVenda);

        [DllImport("Cybevia.CargaBalanca.dll", EntryPoint = "GerarArquivos", SetLastError = true)]
        public static extern IntPtr DLLGerarArquivos([MarshalAs(UnmanagedType.LPStr)] string ADiretorio);

        public ModeloBalancaEnum Modelo { get; set; }
        public List<BalancaProduto> Produtos { get; private set; }

        public CargaBalanca()
        {
            Produtos = new List<BalancaProduto>();
        }

        /// <summary>
        /// The match must be exactly "OK". Any other text, including an empty one, is thrown as the
        /// exception message.
        /// </summary>
        private void ChecarRetorno(IntPtr ptrRetorno)
        {
            string retorno = Marshal.PtrToStringAnsi(ptrRetorno);
            if (retorno != "OK")
                throw new Exception(retorno);
        }

        private decimal Valor(decimal valor, int decimais = 2, bool truncar = true)
        {
            return truncar ? Truncar(valor, decimais) : Math.Round(valor, decimais);
        }

        /// <summary>
        /// Example: 12.3456 with precision 3 gives factor 1000; 12345.6 truncates to 12345, and
        /// dividing back gives 12.345. Negative values move toward zero.
        /// </summary>
        private decimal Truncar(decimal valor, int precisao = 2)
        {
            decimal fator = (decimal)Math.Pow(10, precisao);
            return (long)Math.Truncate(fator * valor) / fator;
        }

        public bool GerarArquivos(string diretorio)
        {
            try
            {
                // Modelo.ToString() sends the enum member's name, such as "modToledoMGV5", not its
                // number.
                ChecarRetorno(DLLInicializar(Modelo.ToString()));

                ChecarRetorno(DLLLimparItems());

                // Products are added only after clearing, in list order, and each sale value is
                // truncated to three decimals before becoming a double.
                foreach (BalancaProduto p in Produtos)
                    ChecarRetorno(DLLAdicionarItem(p.ModeloEtiqueta.ToString(), p.Tipo.ToString(), p.Codigo, p.Descricao, p.Validade.ToString(), p.Teclado.ToString(), p.Tecla.ToString(), p.Setor.Codigo.ToString(), p.Setor.Descricao, (double)Valor(p.ValorVenda, 3, true)));

                ChecarRetorno(DLLGerarArquivos(diretorio));

                // Failures never return false; they surface as exceptions, so true is the only
                // value returned.
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
