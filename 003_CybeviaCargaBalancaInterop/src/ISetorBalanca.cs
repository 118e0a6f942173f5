/*
 * Sector grouping for a scale product; Codigo is converted to text and sent along with Descricao.
 */
namespace Cybevia.CargaBalanca.Interop
{
    public interface ISetorBalanca
    {
        int Codigo { get; set; }
        string Descricao { get; set; }
    }
}
