// Stand-in do Gestor ERP (Gestor.Util): arquivo INI, backup com mysqldump, PDV e NF-e. Os web services
// da SEFAZ não se alcançam aqui: NFeUtil faz o papel deles com o estado na tabela SefazNFe.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Gestor.Enums;
using Gestor.Modelos;
using MySql.Data.MySqlClient;
using SuperNF.Classes;

namespace Gestor.Util
{
    public class ArquivoINI
    {
        private static readonly object trava = new object();
        private readonly string caminho;

        public ArquivoINI(string caminho)
        {
            this.caminho = caminho;
        }

        private List<string> Linhas()
        {
            return File.Exists(caminho) ? File.ReadAllLines(caminho).ToList() : new List<string>();
        }

        private static bool Secao(string linha, out string nome)
        {
            nome = linha.Length > 1 && linha.StartsWith("[") && linha.EndsWith("]") ? linha.Substring(1, linha.Length - 2).Trim() : null;
            return nome != null;
        }

        private static bool Chave(string linha, string chave, out string valor)
        {
            int igual = linha.IndexOf('=');
            bool achou = igual > 0 && string.Equals(linha.Substring(0, igual).Trim(), chave, StringComparison.OrdinalIgnoreCase);
            valor = achou ? linha.Substring(igual + 1).Trim() : null;
            return achou;
        }

        public string Ler(string secao, string chave)
        {
            lock (trava)
            {
                string atual = null, valor;
                foreach (string linha in Linhas().Select(l => l.Trim()))
                {
                    if (!Secao(linha, out string nome) && string.Equals(atual, secao, StringComparison.OrdinalIgnoreCase) && Chave(linha, chave, out valor))
                        return valor;
                    atual = nome ?? atual;
                }
                return "";
            }
        }

        public void Gravar(string secao, string chave, string valor)
        {
            lock (trava)
            {
                List<string> linhas = Linhas();
                string atual = null;
                int fimSecao = -1;
                for (int n = 0; n < linhas.Count; n++)
                {
                    string linha = linhas[n].Trim();
                    if (Secao(linha, out string nome))
                        atual = nome;
                    if (!string.Equals(atual, secao, StringComparison.OrdinalIgnoreCase) || linha.Length == 0)
                        continue;
                    if (nome == null && Chave(linha, chave, out _))
                    {
                        linhas[n] = chave + "=" + valor;
                        File.WriteAllLines(caminho, linhas);
                        return;
                    }
                    fimSecao = n + 1;
                }
                if (fimSecao < 0)
                {
                    linhas.Add("[" + secao + "]");
                    fimSecao = linhas.Count;
                }
                linhas.Insert(fimSecao, chave + "=" + valor);
                File.WriteAllLines(caminho, linhas);
            }
        }
    }

    public static class BaseDadosUtil
    {
        /// <summary>
        /// Gera o dump do banco configurado com o mysqldump e devolve o caminho do arquivo. As duas
        /// opções booleanas do Gestor não têm efeito aqui.
        /// </summary>
        public static string BackupMySQL(string origem, bool compactar, string diretorio, bool automatico, string cnpj)
        {
            var conexao = new MySqlConnectionStringBuilder(SessionFactory.ConnectionString);
            if (string.IsNullOrEmpty(diretorio))
                diretorio = Path.Combine(Path.GetTempPath(), "GestorBackup");
            Directory.CreateDirectory(diretorio);
            string arquivo = Path.Combine(diretorio, string.Format("{0}_{1}_{2:yyyyMMdd_HHmmss}.sql", origem, cnpj, DateTime.Now));

            var info = new ProcessStartInfo("mysqldump", string.Format("--no-tablespaces -h {0} -P {1} -u {2} --result-file=\"{3}\" {4}", conexao.Server, conexao.Port, conexao.UserID, arquivo, conexao.Database))
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            info.EnvironmentVariables["MYSQL_PWD"] = conexao.Password;
            using (Process processo = Process.Start(info))
            {
                string erro = processo.StandardError.ReadToEnd();
                processo.WaitForExit();
                if (processo.ExitCode != 0)
                    throw new Exception("Erro no backup: " + erro);
            }
            return arquivo;
        }

        internal static object Executar(string sql, bool escalar, params object[] valores)
        {
            using (var session = SessionFactory.GetSession())
            using (var comando = session.Connection.CreateCommand())
            {
                comando.CommandText = sql;
                for (int i = 0; i < valores.Length; i++)
                {
                    var parametro = comando.CreateParameter();
                    parametro.ParameterName = "@p" + i;
                    parametro.Value = valores[i];
                    comando.Parameters.Add(parametro);
                }
                return escalar ? comando.ExecuteScalar() : comando.ExecuteNonQuery();
            }
        }
    }

    public static class PDVUtil
    {
        /// <summary>
        /// Traz as vendas pendentes do PDV para o Gestor (marca-as sincronizadas) e devolve quantas.
        /// </summary>
        public static int SincronizarVendas()
        {
            return (int)BaseDadosUtil.Executar("UPDATE VendaPDV SET Sincronizada = 1 WHERE Sincronizada = 0", false);
        }
    }

    public class ExportacaoXML
    {
        public string NomeArquivo { get; set; }
    }

    public static class NFeUtil
    {
        private static readonly Random aleatorio = new Random();

        private static string NovoProtocolo()
        {
            lock (aleatorio)
                return "1" + DateTime.Now.ToString("yyMMddHHmmss") + aleatorio.Next(100, 999);
        }

        private static NFeRetornoEvento Retorno(int cStat, string xMotivo, string chave, string protocolo = null)
        {
            return new NFeRetornoEvento
            {
                cStat = cStat,
                xMotivo = xMotivo,
                chNFe = chave,
                nProt = protocolo,
                XML = string.Format("<retEvento><cStat>{0}</cStat><xMotivo>{1}</xMotivo><chNFe>{2}</chNFe><nProt>{3}</nProt></retEvento>", cStat, xMotivo, chave, protocolo)
            };
        }

        /// <summary>
        /// Protocolo com que a SEFAZ simulada autorizou a chave, ou null quando não a conhece.
        /// </summary>
        private static string ProtocoloSefaz(string chave)
        {
            return (string)BaseDadosUtil.Executar("SELECT Protocolo FROM SefazNFe WHERE ChaveAcesso = @p0", true, chave);
        }

        private static NFeRetornoEvento NaoConsta(string chave)
        {
            return Retorno(217, "Rejeição: NF-e não consta na base de dados da SEFAZ", chave);
        }

        /// <summary>
        /// Only a missing key and a key already on record are refused here; nota.XML, its signature
        /// and its content are never read, whereas the SEFAZ authorization service validates the
        /// signed XML against the NF-e layout and rejects notes that fail.
        /// </summary>
        internal static bool AutorizarNFe(NotaFiscal nota)
        {
            if (string.IsNullOrEmpty(nota.ChaveAcesso))
            {
                nota.RetornoWebservice = "Rejeição: chave de acesso não informada";
                return false;
            }
            if (ProtocoloSefaz(nota.ChaveAcesso) != null)
            {
                nota.RetornoWebservice = "Rejeição: duplicidade de NF-e";
                return false;
            }
            nota.Protocolo = NovoProtocolo();
            BaseDadosUtil.Executar("INSERT INTO SefazNFe (ChaveAcesso, Protocolo) VALUES (@p0, @p1)", false, nota.ChaveAcesso, nota.Protocolo);
            nota.Status = StatusNotaFiscalEnum.AUTORIZADA;
            nota.RetornoWebservice = "Autorizado o uso da NF-e";
            return true;
        }

        public static NFeRetornoEvento ConsultarChaveAcessoNFe(string chave)
        {
            string protocolo = ProtocoloSefaz(chave);
            return protocolo == null ? NaoConsta(chave) : Retorno(100, "Autorizado o uso da NF-e", chave, protocolo);
        }

        /// <summary>
        /// Every range is approved with 102 and nothing is checked or recorded, so overlapping or
        /// already-used numbers are approved as well, whereas the SEFAZ service validates an
        /// inutilization request and can reject it.
        /// </summary>
        public static NFeRetornoEvento InutilizarNFe(NotaFiscalInutilizacao inutilizacao)
        {
            string id = string.Format("ID{0:yy}{1:000}{2:000000000}{3:000000000}", inutilizacao.DataInutilizacao, inutilizacao.Serie.Serie, inutilizacao.NumeroInicial, inutilizacao.NumeroFinal);
            return Retorno(102, "Inutilização de número homologado", id, NovoProtocolo());
        }

        /// <summary>
        /// Only the key and the authorization protocol are compared here; neither a justification
        /// nor the time since authorization is checked, whereas the SEFAZ cancellation event
        /// requires a justification and is accepted only within a deadline.
        /// </summary>
        public static NFeRetornoEvento CancelarNFe(NotaFiscal nota)
        {
            object protocolo = BaseDadosUtil.Executar("SELECT Protocolo FROM SefazNFe WHERE ChaveAcesso = @p0 AND Cancelada = 0", true, nota.ChaveAcesso);
            if (protocolo == null)
                return NaoConsta(nota.ChaveAcesso);
            if ((string)protocolo != nota.Protocolo)
                return Retorno(222, "Rejeição: Protocolo de Autorização de Uso difere do cadastrado", nota.ChaveAcesso);
            BaseDadosUtil.Executar("UPDATE SefazNFe SET Cancelada = 1 WHERE ChaveAcesso = @p0", false, nota.ChaveAcesso);
            return Retorno(135, "Evento registrado e vinculado a NF-e", nota.ChaveAcesso, NovoProtocolo());
        }

        /// <summary>
        /// Grava num só arquivo o XML das notas emitidas no mês; nome vazio quando não há o que exportar.
        /// </summary>
        public static ExportacaoXML ExportarXML(int mes, int ano, bool autorizadas, bool canceladas, bool inutilizadas)
        {
            var inicio = new DateTime(ano, mes, 1);
            IList<NotaFiscal> notas;
            using (var session = SessionFactory.GetSession())
                notas = session.QueryOver<NotaFiscal>().Where(n => n.DataEmissao >= inicio && n.DataEmissao < inicio.AddMonths(1) && n.XML != null).List();
            if (notas.Count == 0)
                return new ExportacaoXML { NomeArquivo = "" };

            var xml = new StringBuilder("<NotasFiscais>");
            foreach (NotaFiscal nota in notas)
                xml.Append(nota.XML);
            xml.Append("</NotasFiscais>");
            string arquivo = Path.Combine(Path.GetTempPath(), string.Format("NFe_{0}{1:00}.xml", ano, mes));
            File.WriteAllText(arquivo, xml.ToString());
            return new ExportacaoXML { NomeArquivo = arquivo };
        }
    }
}
