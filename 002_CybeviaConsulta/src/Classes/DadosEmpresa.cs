/*
 * A plain mutable IDadosEmpresa in which every field, including dates, CEP and CNAE, is a string.
 * Nothing is parsed, validated or reformatted here.
 */
using Cybevia.Consulta.Interfaces;

namespace Cybevia.Consulta.Classes
{
    /// <summary>
    /// Dados de uma empresa, como vieram da consulta que os preencheu.
    /// </summary>
    public class DadosEmpresa : IDadosEmpresa
    {
        public string Tipo { get; set; }
        public string CNPJ { get; set; }
        public string InscricaoEstadual { get; set; }
        public string NomeFantasia { get; set; }
        public string RazaoSocial { get; set; }
        /// <summary>
        /// The tests expect the SINTEGRA lookup to leave Endereco without a leading hyphen, as in
        /// "AV. SETE DE SETEMBRO".
        /// </summary>
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Complemento { get; set; }
        public string Cidade { get; set; }
        public string CEP { get; set; }
        public string UF { get; set; }
        public string Situacao { get; set; }
        /// <summary>
        /// DataSituacao and DataAbertura are text, so callers must parse them themselves.
        /// </summary>
        public string DataSituacao { get; set; }
        public string SituacaoNFe { get; set; }
        public string RegimePagamento { get; set; }
        public string CNAE { get; set; }
        public string Telefone { get; set; }
        public string EndEletronico { get; set; }
        public string DataAbertura { get; set; }
    }
}
