namespace Cybevia.Consulta.Interop.Interfaces
{
    /// <summary>
    /// ConsultarCPF reads only Nome and Situacao from the reply; CPF and DataNascimento echo the
    /// caller's input.
    /// </summary>
    public interface IDadosPessoa
    {
        /// <summary>
        /// Retorna o Nome da pessoa.
        /// </summary>
        string Nome { get; set; }

        /// <summary>
        /// Retorna o CPF.
        /// </summary>
        string CPF { get; set; }

        /// <summary>
        /// Data de nascimento da pessoa.
        /// </summary>
        string DataNascimento { get; set; }

        /// <summary>
        /// Retorna a situação do CPF.
        /// </summary>
        string Situacao { get; set; }
    }
}
