namespace Cybevia.Consulta.Interfaces
{
    /// <summary>
    /// Every field is kept as the raw string from the reply; which fields get filled depends on the
    /// lookup that made the record.
    /// </summary>
    public interface IDadosEmpresa
    {
        /// <summary>
        /// Retorna o tipo pessoa (1: Jurídica, 2: Física).
        /// </summary>
        string Tipo { get; set; }

        /// <summary>
        /// Retorna o CNPJ da empresa.
        /// </summary>
        string CNPJ { get; set; }

        /// <summary>
        /// Retorna a inscrição estadual da empresa.
        /// </summary>
        string InscricaoEstadual { get; set; }

        /// <summary>
        /// Retorna o nome fantasia da empresa.
        /// </summary>
        string NomeFantasia { get; set; }

        /// <summary>
        /// Retorna a razão social da empresa.
        /// </summary>
        string RazaoSocial { get; set; }

        /// <summary>
        /// Retorna o endereço da empresa.
        /// </summary>
        string Endereco { get; set; }

        /// <summary>
        /// Retorna o número do endereço da empresa.
        /// </summary>
        string Numero { get; set; }

        /// <summary>
        /// Retorna o bairro da empresa.
        /// </summary>
        string Bairro { get; set; }

        /// <summary>
        /// Retorna o complemento do endereço da empresa.
        /// </summary>
        string Complemento { get; set; }

        /// <summary>
        /// Retorna a cidade da empresa.
        /// </summary>
        string Cidade { get; set; }

        /// <summary>
        /// Retorna o CEP da empresa.
        /// </summary>
        string CEP { get; set; }

        /// <summary>
        /// Retorna a UF da empresa.
        /// </summary>
        string UF { get; set; }

        /// <summary>
        /// Retorna a situação da empresa.
        /// </summary>
        string Situacao { get; set; }

        /// <summary>
        /// Data da ultima atualização da situação da NFe.
        /// </summary>
        string DataSituacao { get; set; }

        /// <summary>
        /// Retorna a situação da NFe.
        /// </summary>
        string SituacaoNFe { get; set; }

        /// <summary>
        /// Retorna o regime de pagamento da empresa.
        /// </summary>
        string RegimePagamento { get; set; }

        /// <summary>
        /// Retorna o código do CNAE.
        /// </summary>
        string CNAE { get; set; }

        /// <summary>
        /// Retorna o Número do telefone da empresa.
        /// </summary>
        string Telefone { get; set; }

        /// <summary>
        /// Retorna o E-mail da empresa.
        /// </summary>
        string EndEletronico { get; set; }

        /// <summary>
        /// Retorna a data de Abertura da Empresa.
        /// </summary>
        string DataAbertura { get; set; }
    }
}
