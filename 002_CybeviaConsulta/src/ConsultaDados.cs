/*
 * Wraps a native library that returns registration data for companies and people, and turns its
 * text replies into data objects. Each public method calls one native entry point and reads the
 * returned pointer as a string through CarregarStringRetorno. The lookups then split that string
 * on '|' and treat the first field as a status. The CNPJ and CPF lookups take a captcha string as
 * input, and the GerarCaptcha methods are the class's way of producing a captcha file. The
 * SINTEGRA lookup needs no captcha but accepts only one state, and errors reported by the library
 * surface as exceptions carrying its message.
 */
using System;
using System.Runtime.InteropServices;
using Cybevia.Consulta.Interfaces;
using System.Linq;
using Cybevia.Consulta.Classes;
using Cybevia.Consulta.Interop.Classes;
using Cybevia.Consulta.Interop.Interfaces;

namespace Cybevia.Consulta
{
    public class ConsultaDados : IConsultaDados
    {
        /// <summary>
        /// Each native entry point returns a pointer to a text reply. The string arguments use
        /// default DllImport marshaling, which is ANSI.
        /// </summary>
        [DllImport("Cybevia.ConsultaDados.dll", EntryPoint = "ConsultarSintegra", SetLastError = true)]
        public static extern IntPtr DLLConsultarSintegra(string CNPJ, string UF);

        [DllImport("Cybevia.ConsultaDados.dll", EntryPoint = "GerarCaptchaCNPJ", SetLastError = true)]
        public static extern IntPtr DLLGerarCaptchaCNPJ(string AArquivo);

        [DllImport("Cybevia.ConsultaDados.dll", EntryPoint = "GerarCaptchaCPF", SetLastError = true)]
        public static extern IntPtr DLLGerarCaptchaCPF(string AArquivo);

        [DllImport("Cybevia.ConsultaDados.dll", EntryPoint = "ConsultarCNPJ", SetLastError = true)]
        public static extern IntPtr DLLConsultarCNPJ(string ACNPJ, string ACaptcha);

        [DllImport("Cybevia.ConsultaDados.dll", EntryPoint = "ConsultarCPF", SetLastError = true)]
        public static extern IntPtr DLLConsultarCPF(string ACPF, string ADataNascimento, string ACaptcha);

        /// <summary>
        /// Only the CNPJ captcha call passes useAnsi. Every other call uses PtrToStringAuto, which
        /// follows the platform default encoding (Unicode on Windows).
        /// </summary>
        private string CarregarStringRetorno(IntPtr ptrRetorno, bool useAnsi = false)
        {
            if (useAnsi)
                return Marshal.PtrToStringAnsi(ptrRetorno);
            else
                return Marshal.PtrToStringAuto(ptrRetorno);
        }

        /// <summary>
        /// Only the exact, case-sensitive value "RO" passes. Values such as "ro" or "SP" throw
        /// before the native library is called.
        /// </summary>
        private void ValidarUFSINTEGRA(string UF)
        {
            if(UF != "RO")
                throw new Exception("A consulta do SINTEGRA não está implementada para a UF informada.");
        }
        public IDadosEmpresa ConsultarSintegra(string CNPJ, string UF)
        {
            try
            {
                ValidarUFSINTEGRA(UF);
                // Punctuation is stripped before the call, so "11.222.333/0001-44" is sent as
                // "11222333000144". The UF is sent unchanged.
                string retorno = CarregarStringRetorno(DLLConsultarSintegra(CNPJ.Replace(".", "").Replace("-", "").Replace("/", ""), UF));
                string[] vetresultado = retorno.Split('|');

                if (vetresultado.Count() == 0)
                    throw new Exception("Nenhum retorno recebido.");

                // A reply whose first field is "ER" carries its error message in the second field.
                if (vetresultado[0] == "ER")
                    throw new Exception(vetresultado[1]);

                // A successful reply is read as fifteen fields in this order: "OK", CNPJ, state
                // registration, legal name, trade name, address, number, district, city, CEP, UF,
                // status, status date, NFe status and payment regime.
                if (vetresultado[0] == "OK")
                {
                    string CNPJRetorno = vetresultado[1];
                    string InscricaoEstadual = vetresultado[2];
                    string RazaoSocial = vetresultado[3];
                    string NomeFantasia = vetresultado[4];
                    string Endereco = vetresultado[5];
                    // A leading dash on the address is dropped, so "-Rua A" becomes "Rua A". An
                    // empty address is left as it is.
                    if (!string.IsNullOrEmpty(Endereco) && Endereco.Substring(0, 1) == "-")
                        Endereco = Endereco.Substring(1, Endereco.Length - 1);
                    string Numero = vetresultado[6];
                    string Bairro = vetresultado[7];
                    string Cidade = vetresultado[8];
                    string CEP = vetresultado[9];
                    string UFRetorno = vetresultado[10];
                    string Situacao = vetresultado[11];
                    string DataSituacao = vetresultado[12];
                    string SituacaoNFe = vetresultado[13];
                    string RegimePagamento = vetresultado[14];

                    return new DadosEmpresa()
                    {
                        CNPJ = CNPJRetorno,
                        InscricaoEstadual = InscricaoEstadual,
                        RazaoSocial = RazaoSocial,
                        NomeFantasia = NomeFantasia,
                        Endereco = Endereco,
                        Numero = Numero,
                        Bairro = Bairro,
                        Cidade = Cidade,
                        CEP = CEP,
                        UF = UFRetorno,
                        Situacao = Situacao,
                        DataSituacao = DataSituacao,
                        SituacaoNFe = SituacaoNFe,
                        RegimePagamento = RegimePagamento
                    };
                }

                // Any status other than "OK" or "ER" is reported in the exception together with
                // the status text.
                throw new Exception(string.Format("Retorno não identificado: {0}", vetresultado[0]));
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Passes the given path to the native routine. Success requires a reply of exactly "OK";
        /// any other reply becomes the exception message. On success the same path is returned so
        /// the caller can use the file.
        /// </summary>
        public string GerarCaptchaCPF(string AArquivo)
        {
            try
            {
                string retorno = CarregarStringRetorno(DLLGerarCaptchaCPF(AArquivo));

                if (retorno != "OK")
                    throw new Exception(retorno);
                else
                    return AArquivo;
            }
            catch(Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Targets a new empty temporary file created by Path.GetTempFileName and returns its path.
        /// This class never deletes that file.
        /// </summary>
        public string GerarCaptchaCPF()
        {
            try
            {
                string AArquivo = System.IO.Path.GetTempFileName();

                return GerarCaptchaCPF(AArquivo);
            }
            catch(Exception e)
            {
                throw e;
            }
        }
        public string GerarCaptchaCNPJ(string AArquivo)
        {
            try
            {
                // Unlike the CPF variant, this reply is read as ANSI.
                string retorno = CarregarStringRetorno(DLLGerarCaptchaCNPJ(AArquivo), true);

                if (retorno != "OK")
                    throw new Exception(retorno);
                else
                    return AArquivo;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Follows the same temporary-file flow as the parameterless GerarCaptchaCPF.
        /// </summary>
        public string GerarCaptchaCNPJ()
        {
            try
            {
                string AArquivo = System.IO.Path.GetTempFileName();

                return GerarCaptchaCNPJ(AArquivo);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The CNPJ and captcha reach the native call unchanged. Unlike ConsultarSintegra, no
        /// punctuation is stripped.
        /// </summary>
        public IDadosEmpresa ConsultarCNPJ(string CNPJ, string Captcha)
        {
            try
            {
                string retorno = CarregarStringRetorno(DLLConsultarCNPJ(CNPJ, Captcha));
                // A null or empty reply is rejected before it is split.
                if (string.IsNullOrEmpty(retorno))
                    throw new Exception("Retorno inválido.");

                string[] vetresultado = retorno.Split('|');

                if (vetresultado.Count() == 0)
                    throw new Exception("Retorno vazio.");

                // This layout differs from SINTEGRA: sixteen fields, "OK" then type, legal name,
                // trade name, address, number, complement, city, UF, CEP, status, CNAE, phone,
                // e-mail, opening date and district. CNPJ and state registration are left unset.
                if (vetresultado[0] == "OK")
                {
                    DadosEmpresa empresa = new DadosEmpresa();
                    empresa.Tipo = vetresultado[1];
                    empresa.RazaoSocial = vetresultado[2];
                    empresa.NomeFantasia = vetresultado[3];
                    empresa.Endereco = vetresultado[4];
                    empresa.Numero = vetresultado[5];
                    empresa.Complemento = vetresultado[6];
                    empresa.Cidade = vetresultado[7];
                    empresa.UF = vetresultado[8];
                    empresa.CEP = vetresultado[9];
                    empresa.Situacao = vetresultado[10];
                    empresa.CNAE = vetresultado[11];
                    empresa.Telefone = vetresultado[12];
                    empresa.EndEletronico = vetresultado[13];
                    empresa.DataAbertura = vetresultado[14];
                    empresa.Bairro = vetresultado[15];

                    return empresa;
                }

                // Any status other than "OK" uses the second field as the error message.
                throw new Exception(vetresultado[1]);
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        public IDadosPessoa ConsultarCPF(string CPF, string DataNascimento, string Captcha)
        {
            try
            {
                string retorno = CarregarStringRetorno(DLLConsultarCPF(CPF, DataNascimento, Captcha));

                if (string.IsNullOrEmpty(retorno))
                    throw new Exception("Retorno inválido.");
                
                string[] vetresultado = retorno.Split('|');

                if (vetresultado.Count() == 0)
                    throw new Exception("Retorno vazio.");

                // A successful reply reads as "OK|name|status". Any other status throws with the
                // second field as its message.
                if (vetresultado[0] == "OK")
                {
                    DadosPessoa pessoa = new DadosPessoa();

                    pessoa.Nome = vetresultado[1];
                    // The CPF and birth date are copied from the arguments, not the reply, so they
                    // keep whatever formatting the caller passed.
                    pessoa.CPF = CPF;
                    pessoa.DataNascimento = DataNascimento;
                    pessoa.Situacao = vetresultado[2];

                    return pessoa;
                }
                else
                    throw new Exception(vetresultado[1]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
