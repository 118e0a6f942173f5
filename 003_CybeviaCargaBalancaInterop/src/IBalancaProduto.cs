/*
 * Contract for a product sent to the scale. Setor has no setter, so the sector object is edited in
 * place rather than replaced.
 */
namespace Cybevia.CargaBalanca.Interop
{
    public interface IBalancaProduto
    {
        int ModeloEtiqueta { get; set; }
        TipoBalancaEnum Tipo { get; set; }
        string Codigo { get; set; }
        string Descricao { get; set; }
        decimal ValorVenda { get; set; }
        int Validade { get; set; }
        int Tecla { get; set; }
        int Teclado { get; set; }
        ISetorBalanca Setor { get; }
    }
}
