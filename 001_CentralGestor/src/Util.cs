/*
 * Static helpers shared by the forms. Settings are read from and written to central_config.ini
 * beside the executable, under section "geral" unless another is given. ParamReiniciarApp offers a
 * restart after settings change. Other helpers return an installation code from a lock object and
 * upload a file to Amazon S3 in the SA East region, reporting failure as returned text rather than
 * an exception.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Gestor.Util;
using Amazon.S3;
using Amazon;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using Microsoft.Win32;
using Gestor;
using SuperLockNet4;

namespace CentralGestor
{
    public static class Util
    {
        /// <summary>
        /// Built from StartupPath, so the file is found beside the executable whatever the working
        /// directory; it is created when Util is first used.
        /// </summary>
        private static ArquivoINI ini = new ArquivoINI(Path.Combine(Application.StartupPath,"central_config.ini"));

        public static string CarregarParamStr(string nomeParam, string secao = "geral")
        {
            return ini.Ler(secao, nomeParam);
        }

        /// <summary>
        /// TryParse is case-insensitive and leaves retorno false on failure, so "True" or "true"
        /// gives true and any other text gives false.
        /// </summary>
        public static bool CarregarParamBool(string nomeParam, string secao = "geral")
        {
            var valor = CarregarParamStr(nomeParam, secao);
            bool retorno = false;
            bool.TryParse(valor, out retorno);
            return retorno;
        }

        public static void SalvarParam(string nomeParam, string valor, string secao = "geral")
        {
            ini.Gravar(secao, nomeParam, valor);
        }

        private static Globals lockG = new Globals();
        /// <summary>
        /// One instance is created once and shared by every RetornarCodigoComputador call.
        /// </summary>
        private static _IActiveLock iLock = lockG.NewInstance();

        public static string RetornarCodigoComputador(string cnpj)
        {
            return iLock.get_InstallationCode(cnpj);
        }

        /// <summary>
        /// Without ForcarFechamento, frmPrincipal_FormClosing would cancel the close that Restart
        /// performs; on No or Cancel the new values stay saved but unapplied until the next start.
        /// </summary>
        public static void ParamReiniciarApp()
        {
            var confirmacao = MessageBox.Show("Configurações atualizadas com sucesso, será necessário reiniciar a aplicação para aplicar as novas configurações. Deseja reiniciar agora?", "Gestor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (confirmacao == DialogResult.Yes)
            {
                frmPrincipal.ForcarFechamento = true;
                Application.Restart();
            }
        }

        /// <summary>
        /// Looks up the "Content Type" value under the extension's HKCR key, falling back to
        /// "application/unknown".
        /// </summary>
        private static string GetMime(string nomeArquivo)
        {
            string resultado = "application/unknown";
            var ext = System.IO.Path.GetExtension(nomeArquivo).ToLower();
            var regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ext);
            if (regKey != null && regKey.GetValue("Content Type") != null) resultado = regKey.GetValue("Content Type").ToString();
            return resultado;
        }

        /// <summary>
        /// Returns an empty string on success, "Arquivo não encontrado." for a missing file, or the
        /// exception message on any failure.
        /// </summary>
        public static string UploadArquivo(string arquivo)
        {
            try
            {
                if (File.Exists(arquivo))
                {
                    Amazon.Util.ProfileManager.RegisterProfile("default", "YOUR_AWS_ACCESS_KEY_ID", "YOUR_AWS_SECRET_ACCESS_KEY");
                    // Strips formatting, so 12.345.678/0001-90 becomes 12345678000190; a null
                    // Configuracao throws here and returns through the catch.
                    String cnpj = AppInfo.Configuracao.CNPJ_CPF.Replace(".", "").Replace("-", "").Replace("/", "");
                    String BUCKET_NAME = "cybevia/clientes/" + cnpj + "/bancodados";
                    //Amazon S3
                    IAmazonS3 client = new AmazonS3Client(RegionEndpoint.SAEast1);
                    var request = new PutObjectRequest
                    {
                        BucketName = BUCKET_NAME,
                        FilePath = arquivo,
                        Key = Path.GetFileName(arquivo)
                    };
                    // A synchronous call that blocks the calling thread until the upload finishes
                    // or throws.
                    client.PutObject(request);
                }
                else
                {
                    return "Arquivo não encontrado.";
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
