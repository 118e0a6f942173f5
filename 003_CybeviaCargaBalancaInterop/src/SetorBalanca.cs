/*
 * Plain sector implementation, created by each BalancaProduto constructor.
 */
namespace Cybevia.CargaBalanca.Interop
{
    public class SetorBalanca : ISetorBalanca
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
    }
}
