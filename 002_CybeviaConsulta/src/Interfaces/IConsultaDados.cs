/*
 * Contract for the registration lookups and captcha generation. The parameterless captcha
 * overloads exist only on ConsultaDados.
 */
using Cybevia.Consulta.Interop.Interfaces;

namespace Cybevia.Consulta.Interfaces
{
    public interface IConsultaDados
    {
        IDadosEmpresa ConsultarSintegra(string CNPJ, string UF);

        IDadosEmpresa ConsultarCNPJ(string CNPJ, string Captcha);

        IDadosPessoa ConsultarCPF(string CPF, string DataNascimento, string Captcha);

        string GerarCaptchaCPF(string AArquivo);

        string GerarCaptchaCNPJ(string AArquivo);
    }
}
