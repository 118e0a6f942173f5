using Cybevia.Consulta.Interop.Interfaces;

namespace Cybevia.Consulta.Interop.Classes
{
    /// <summary>
    /// Dados de uma pessoa retornados pela consulta de CPF.
    /// </summary>
    public class DadosPessoa : IDadosPessoa
    {
        public string Nome { get; set; }
        public string CPF { get; set; }
        public string DataNascimento { get; set; }
        public string Situacao { get; set; }
    }
}
