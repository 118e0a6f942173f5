/*
 * xUnit tests of ConsultaDados covering the SINTEGRA, CNPJ and CPF lookups, the captcha files they
 * need, the UF check and the library's own error messages.
 */
using System;
using System.IO;
using Cybevia.Consulta;
using Xunit;

namespace Backend.Tests
{
    public class ConsultaDadosTests
    {
        private readonly ConsultaDados consulta = new ConsultaDados();

        public ConsultaDadosTests()
        {
            // The variable is process-wide, and every test's constructor sets it again to a
            // registro.txt under the stubs folder, so one test clearing it does not carry over to
            // the next.
            Environment.SetEnvironmentVariable("CYBEVIA_CONSULTA_REGISTRO", Path.Combine(Ambiente.Raiz, "stubs", "ConsultaDados", "registro.txt"));
        }

        /// <summary>
        /// Reads the captcha answer from the generated file and deletes it, as the example program
        /// does.
        /// </summary>
        private static string LerCaptcha(string arquivo)
        {
            string codigo = File.ReadAllText(arquivo);
            File.Delete(arquivo);
            return codigo;
        }

        [Fact]
        public void ConsultarSintegra_PreencheAEmpresaSemOHifenInicialDoEndereco()
        {
            var empresa = consulta.ConsultarSintegra("11.222.333/0001-81", "RO");

            Assert.Equal("MERCADO BOA VISTA LTDA", empresa.RazaoSocial);
            Assert.Equal("00000001234567", empresa.InscricaoEstadual);
            Assert.Equal("AV. SETE DE SETEMBRO", empresa.Endereco);
            Assert.Equal("RO", empresa.UF);
            Assert.Equal("NORMAL", empresa.RegimePagamento);
        }

        [Fact]
        public void ConsultarCNPJ_ComOCaptchaGerado()
        {
            string captcha = LerCaptcha(consulta.GerarCaptchaCNPJ());

            var empresa = consulta.ConsultarCNPJ("22.333.444/0001-90", captcha);

            Assert.Equal("PADARIA PAO QUENTE EIRELI", empresa.RazaoSocial);
            Assert.Equal("RO", empresa.UF);
            Assert.Equal("CAIARI", empresa.Bairro);
            Assert.Equal("1091-1/02", empresa.CNAE);
        }

        [Fact]
        public void ConsultarCPF_ComOCaptchaGerado()
        {
            string captcha = LerCaptcha(consulta.GerarCaptchaCPF());

            var pessoa = consulta.ConsultarCPF("123.456.789-09", "15/04/1980", captcha);

            Assert.Equal("JOAO DA SILVA", pessoa.Nome);
            Assert.Equal("REGULAR", pessoa.Situacao);
            Assert.Equal("123.456.789-09", pessoa.CPF);
        }

        [Fact]
        public void ConsultarSintegra_UFDiferenteDeROLancaAntesDaBiblioteca()
        {
            // With the variable cleared, lowercase "ro" must still be rejected by ConsultaDados's
            // own message, so the UF check is case-sensitive and comes before any library call.
            Environment.SetEnvironmentVariable("CYBEVIA_CONSULTA_REGISTRO", null);

            var erro = Assert.Throws<Exception>(() => consulta.ConsultarSintegra("11.222.333/0001-81", "ro"));
            Assert.Equal("A consulta do SINTEGRA não está implementada para a UF informada.", erro.Message);
        }

        [Fact]
        public void Consultas_ErrosDaBibliotecaLancamComAMensagemDela()
        {
            // An unknown CNPJ must surface the library's not-found text as the exception message,
            // unchanged.
            var naoEncontrado = Assert.Throws<Exception>(() => consulta.ConsultarSintegra("99.999.999/0001-99", "RO"));
            Assert.Equal("Contribuinte não encontrado no SINTEGRA", naoEncontrado.Message);

            string captcha = LerCaptcha(consulta.GerarCaptchaCNPJ());
            // Appending X makes the answer wrong, and the library's "Captcha inválido" passes
            // through as the exception message.
            var captchaErrado = Assert.Throws<Exception>(() => consulta.ConsultarCNPJ("22.333.444/0001-90", captcha + "X"));
            Assert.Equal("Captcha inválido", captchaErrado.Message);
        }
    }
}
