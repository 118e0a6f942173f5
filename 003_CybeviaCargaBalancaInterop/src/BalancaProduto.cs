/*
 * Holds one product's data for a scale load. CargaBalanca reads these fields and passes them to
 * the native library as text.
 */
namespace Cybevia.CargaBalanca.Interop
{
    public class BalancaProduto : IBalancaProduto
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public int ModeloEtiqueta { get; set; }
        public ISetorBalanca Setor { get; private set; }
        public int Tecla { get; set; }
        public int Teclado { get; set; }
        public TipoBalancaEnum Tipo { get; set; }
        public int Validade { get; set; }
        public decimal ValorVenda { get; set; }

        public BalancaProduto()
        {
            // Setor is only set here and cannot be replaced from outside, so callers fill its
            // Codigo and Descricao in place.
            Setor = new SetorBalanca();
        }
    }
}
