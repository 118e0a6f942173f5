/*
 * Console demo that looks up a CNPJ (the first argument, or a fixed sample) in SINTEGRA for RO and
 * then in the CNPJ lookup, printing every non-null IDadosEmpresa property.
 */
using System;
using System.IO;
using Cybevia.Consulta;
using Cybevia.Consulta.Interfaces;

namespace ConsultaExemplo
{
    /// <summary>
    /// Exemplo: consulta um CNPJ no SINTEGRA e na receita (gerando e lendo o captcha).
    /// </summary>
    static class Program
    {
        static void Imprimir(string titulo, IDadosEmpresa empresa)
        {
            Console.WriteLine(titulo);
            // Reflects over the interface type rather than the runtime class, so only properties
            // declared on IDadosEmpresa are printed.
            foreach (var propriedade in typeof(IDadosEmpresa).GetProperties())
            {
                var valor = propriedade.GetValue(empresa);
                if (valor != null)
                    Console.WriteLine("  {0}: {1}", propriedade.Name, valor);
            }
        }

        static void Main(string[] args)
        {
            string cnpj = args.Length > 0 ? args[0] : "11.222.333/0001-81";
            var consulta = new ConsultaDados();

            Imprimir("SINTEGRA (RO):", consulta.ConsultarSintegra(cnpj, "RO"));

            // GerarCaptchaCNPJ returns a file path. The file's text becomes the captcha answer,
            // and the file is deleted before the lookup.
            string arquivoCaptcha = consulta.GerarCaptchaCNPJ();
            string captcha = File.ReadAllText(arquivoCaptcha);
            File.Delete(arquivoCaptcha);
            Console.WriteLine("Captcha lido: " + captcha);
            Imprimir("CNPJ:", consulta.ConsultarCNPJ(cnpj, captcha));
        }
    }
}
