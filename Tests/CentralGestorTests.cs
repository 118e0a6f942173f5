/*
 * Integration tests for the CentralGestor workers and Util parameters. They run against the MySQL
 * database at SessionFactory.ConnectionString and, for uploads, an S3 bucket. The constructor sets
 * a fixed company CNPJ and empties the fiscal and PDV tables. Helpers insert notes and read their
 * status with plain SQL, and Worker<T> gathers every log line into log for the assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using CentralGestor;
using CentralGestor.Workers;
using Gestor;
using Gestor.Enums;
using Gestor.Modelos;
using MySql.Data.MySqlClient;
using Xunit;

namespace Backend.Tests
{
    public class CentralGestorTests
    {
        private const string CNPJ = "11.222.333/0001-81";
        /// <summary>
        /// xUnit builds a new class instance for each test, so this list starts empty in every
        /// test.
        /// </summary>
        private readonly List<string> log = new List<string>();

        public CentralGestorTests()
        {
            AppInfo.Configuracao = new Configuracao { CNPJ_CPF = CNPJ };
            Banco("DELETE FROM NotaFiscal; DELETE FROM NotaFiscalInutilizacao; DELETE FROM NotaFiscalSerie; DELETE FROM SefazNFe; DELETE FROM VendaPDV");
        }

        private static object Banco(string sql, params object[] valores)
        {
            using (var conexao = new MySqlConnection(SessionFactory.ConnectionString))
            using (var comando = new MySqlCommand(sql, conexao))
            {
                conexao.Open();
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                return comando.ExecuteScalar();
            }
        }

        /// <summary>
        /// Requires a public parameterless constructor. Only the log text is kept; the other two
        /// OnLog arguments are ignored.
        /// </summary>
        private T Worker<T>() where T : Worker, new()
        {
            var worker = new T();
            worker.OnLog += (s, e, texto) => log.Add(texto);
            return worker;
        }

        /// <summary>
        /// True when any object under the fixed client prefix has a key ending in "/" plus the
        /// local file name. The client uses the AWS SDK's default credential lookup.
        /// </summary>
        private static bool NoBucket(string arquivo)
        {
            using (var s3 = new AmazonS3Client(RegionEndpoint.SAEast1))
                return s3.ListObjects(new ListObjectsRequest { BucketName = "cybevia", Prefix = "clientes/11222333000181/bancodados/" })
                    .S3Objects.Any(o => o.Key.EndsWith("/" + Path.GetFileName(arquivo)));
        }

        private static int Nota(int numero, StatusNotaFiscalEnum status, string chave, DateTime emissao, string xml = null)
        {
            // Reuses the series-1 row when present and otherwise inserts one. The ?? works because
            // Banco returns null when the SELECT finds no row.
            object serie = Banco("SELECT Id FROM NotaFiscalSerie WHERE Serie = 1") ?? Banco("INSERT INTO NotaFiscalSerie (Serie) VALUES (1); SELECT LAST_INSERT_ID()");
            return Convert.ToInt32(Banco("INSERT INTO NotaFiscal (Numero, Serie, Status, DataEmissao, ChaveAcesso, XML) VALUES (@p0, @p1, @p2, @p3, @p4, @p5); SELECT LAST_INSERT_ID()",
                numero, serie, (int)status, emissao, chave, xml));
        }

        private static StatusNotaFiscalEnum Status(int id)
        {
            return (StatusNotaFiscalEnum)Convert.ToInt32(Banco("SELECT Status FROM NotaFiscal WHERE Id = @p0", id));
        }

        [Fact]
        public void Util_ParametroSalvoTrueVoltaTrueEAusenteFalse()
        {
            // A name that was never saved must read back as false rather than throw.
            Util.SalvarParam("ligado", "true", "teste_util");

            Assert.True(Util.CarregarParamBool("ligado", "teste_util"));
            Assert.False(Util.CarregarParamBool("ausente", "teste_util"));
        }

        [Fact]
        public void BackupWorker_EfetuaBackupEnviaESalvaAData()
        {
            string pasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // A midnight time and an empty last-backup date are the settings under which both
            // EfetuarBackup calls are expected to attempt a backup.
            Util.SalvarParam("horario_backup", "00:00", "backup");
            Util.SalvarParam("data_ultimo_backup", "", "backup");
            // Um arquivo no lugar da pasta faz o backup falhar; a execução seguinte ainda faz o backup.
            Util.SalvarParam("diretorio", Path.Combine(typeof(CentralGestorTests).Assembly.Location, "backup"), "backup");
            var worker = Worker<BackupWorker>();
            worker.EfetuarBackup(null);
            Util.SalvarParam("diretorio", pasta, "backup");

            worker.EfetuarBackup(null);

            // log[1] means the failed first call must log exactly one line before its error
            // message.
            Assert.StartsWith("BackupWorker: erro ao efetuar backup: ", log[1]);
            // Single also proves the successful run left exactly one file in the new folder.
            string arquivo = Directory.GetFiles(pasta).Single();
            Assert.Contains("CREATE TABLE `NotaFiscal`", File.ReadAllText(arquivo));
            Assert.Contains("BackupWorker: backup enviado com sucesso", log);
            Assert.True(NoBucket(arquivo));
            Assert.Equal(DateTime.Today.ToShortDateString(), Util.CarregarParamStr("data_ultimo_backup", "backup"));
        }

        [Fact]
        public void BackupWorker_NaoIniciaDesabilitadoOuSemHorario()
        {
            Util.SalvarParam("backup_automatico", "false", "backup");
            Worker<BackupWorker>().IniciarWorker();
            Util.SalvarParam("backup_automatico", "true", "backup");
            Util.SalvarParam("horario_backup", "", "backup");
            Worker<BackupWorker>().IniciarWorker();

            // The disabled run must log first, and the enabled run with an empty time must log
            // last.
            Assert.Equal("BackupWorker: backup automático desabilitado", log[0]);
            Assert.Equal("BackupWorker: Nenhum horário definido, o agente será desabilitado.", log.Last());
        }

        [Fact]
        public void DocFiscalWorker_CorrigeAsNotasPendentes()
        {
            // Covers three cases. A PENDENTE note must become AUTORIZADA. An INUTILIZANDO note
            // with no SefazNFe row must become INUTILIZADA and gain an authorized
            // NotaFiscalInutilizacao row with a protocol. An INUTILIZANDO note whose key has a
            // SefazNFe protocol must become CANCELADA.
            int pendente = Nota(1, StatusNotaFiscalEnum.PENDENTE, "CHAVE1", DateTime.Today);
            int naoVista = Nota(2, StatusNotaFiscalEnum.INUTILIZANDO, "CHAVE2", DateTime.Today);
            int autorizada = Nota(3, StatusNotaFiscalEnum.INUTILIZANDO, "CHAVE3", DateTime.Today);
            Banco("INSERT INTO SefazNFe (ChaveAcesso, Protocolo) VALUES ('CHAVE3', '111')");

            Worker<DocFiscalWorker>().CorrigirNFePendente();

            Assert.Equal(StatusNotaFiscalEnum.AUTORIZADA, Status(pendente));
            Assert.Equal(StatusNotaFiscalEnum.INUTILIZADA, Status(naoVista));
            Assert.Equal(StatusNotaFiscalEnum.CANCELADA, Status(autorizada));
            Assert.Equal(1L, Convert.ToInt64(Banco("SELECT COUNT(*) FROM NotaFiscalInutilizacao WHERE NumeroInicial = 2 AND Status = @p0 AND Protocolo IS NOT NULL", (int)StatusNotaFiscalEnum.AUTORIZADA)));
        }

        [Fact]
        public void DocFiscalWorker_NotaQueFalhouTresVezesEPulada()
        {
            // With a null access key this note is expected to fail every attempt. All four runs
            // start, but the failure for note 4 of series 1 is logged only three times, so the
            // fourth run skips it.
            Nota(4, StatusNotaFiscalEnum.PENDENTE, null, DateTime.Today);
            var worker = Worker<DocFiscalWorker>();

            for (int i = 0; i < 4; i++)
                worker.CorrigirNFePendente();

            Assert.Equal(4, log.Count(l => l.StartsWith("DocFiscalWorker: Iniciando correção")));
            Assert.Equal(3, log.Count(l => l.StartsWith("Erro ao autorizar NF-e 4-1")));
        }

        [Fact]
        public void DocFiscalWorker_ExportaOXMLDoMesAnteriorEEnvia()
        {
            // This is the first day of the previous month. Note 5 falls three days after it; note
            // 6 is a month ahead and must stay out of the export.
            var mesAnterior = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            Nota(5, StatusNotaFiscalEnum.AUTORIZADA, "CHAVE5", mesAnterior.AddDays(3), "<NFe><nNF>5</nNF></NFe>");
            Nota(6, StatusNotaFiscalEnum.AUTORIZADA, "CHAVE6", DateTime.Today.AddMonths(1), "<NFe><nNF>6</nNF></NFe>");
            Util.SalvarParam("data_ultima_exportacao", "", "exportacao_doc_fiscal");
            Util.SalvarParam("habilitar", "true", "exportacao_doc_fiscal");
            Util.SalvarParam("corrigir_nf_pendente", "false", "exportacao_doc_fiscal");
            // The path is the temp folder plus NFe_ and the previous month's year and month as
            // yyyyMM, the file the worker is expected to write.
            string arquivo = Path.Combine(Path.GetTempPath(), string.Format("NFe_{0:yyyyMM}.xml", mesAnterior));
            // Uma pasta no lugar do arquivo faz a exportação falhar; o erro vai ao log e não derruba o agente.
            File.Delete(arquivo);
            Directory.CreateDirectory(arquivo);
            var worker = Worker<DocFiscalWorker>();
            // The finally removes the blocking folder even if the call throws, so ExportarXML can
            // then create the file.
            try { worker.VerificarDocFiscal(null); }
            finally { Directory.Delete(arquivo); }
            Assert.StartsWith("DocFiscalWorker: erro ao exportar arquivo XML: ", log.Last());

            worker.ExportarXML();

            // Each exported note's stored XML is wrapped in one NotasFiscais root, and only note 5
            // appears.
            Assert.Equal("<NotasFiscais><NFe><nNF>5</nNF></NFe></NotasFiscais>", File.ReadAllText(arquivo));
            Assert.Contains("DocFiscalWorker: arquivo XML enviado com sucesso", log);
            Assert.True(NoBucket(arquivo));
            Assert.Equal(DateTime.Today.ToShortDateString(), Util.CarregarParamStr("data_ultima_exportacao", "exportacao_doc_fiscal"));
        }

        [Fact]
        public void SincronizacaoWorker_SincronizaEContaAsVendasPendentes()
        {
            // Two unsynchronized sales and one already synchronized: the run must report 2 and
            // leave none with Sincronizada = 0.
            Banco("INSERT INTO VendaPDV (DataVenda, Total, Sincronizada) VALUES (NOW(), 10, 0), (NOW(), 20, 0), (NOW(), 30, 1)");

            // Calling it directly skips IniciarWorker and the timer, so the section's habilitar
            // and intervalo play no part.
            Worker<SincronizacaoWorker>().SincronizarVendas(null);

            Assert.Equal("SincronizacaoWorker: 2 venda(s) do PDV sincronizada(s)", log.Single());
            Assert.Equal(0L, Convert.ToInt64(Banco("SELECT COUNT(*) FROM VendaPDV WHERE Sincronizada = 0")));
        }

        [Fact]
        public void SincronizacaoWorker_NaoIniciaDesabilitadoOuComIntervaloInvalido()
        {
            Util.SalvarParam("habilitar", "false", "sincronizacao_pdv");
            Worker<SincronizacaoWorker>().IniciarWorker();
            Util.SalvarParam("habilitar", "true", "sincronizacao_pdv");
            // "abc" fails int.TryParse and takes the invalid-interval branch. The exact two-line
            // log also shows that neither call started a run.
            Util.SalvarParam("intervalo", "abc", "sincronizacao_pdv");
            Worker<SincronizacaoWorker>().IniciarWorker();

            Assert.Equal(new[] { "SincronizacaoWorker: sincronização de vendas do PDV desabilitada", "SincronizacaoWorker: Nenhum intervalo válido definido, o agente será desabilitado." }, log);
        }
    }
}
