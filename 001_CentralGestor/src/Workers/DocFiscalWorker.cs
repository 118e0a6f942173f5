/*
 * Hourly background job for fiscal documents, driven by the "exportacao_doc_fiscal" parameter
 * group. When enabled, each tick of VerificarDocFiscal first retries notes left PENDENTE or
 * INUTILIZANDO through CorrigirNFePendente. When export is enabled, it then calls ExportarXML once
 * per calendar month to export and upload the previous month's XML. The emProcessamento flag drops
 * ticks while one is still running. TentativasEmissaoNFe keeps per-note failure counts across
 * ticks so a failing note stops being retried.
 */
using Gestor.Enums;
using Gestor.Modelos;
using Gestor.Util;
using MySql.Data.MySqlClient;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;

namespace CentralGestor.Workers
{
    public class DocFiscalWorker : Worker
    {
        private Timer timer = null;
        /// <summary>
        /// Failure counts keyed by "Numero-Serie". They live only in memory, so they restart from
        /// zero when the process restarts, and a successful note's count is never removed.
        /// </summary>
        private Dictionary<String, int> TentativasEmissaoNFe = new Dictionary<string, int>();
        private bool emProcessamento = false;
        public override void IniciarWorker()
        {
            AddLog("DocFiscalWorker: iniciando exportador de documentos fiscais");

            // The timer starts if either flag is on; each tick then checks both flags again, so
            // either task can be switched on or off later.
            if (!Util.CarregarParamBool("habilitar", "exportacao_doc_fiscal") && !Util.CarregarParamBool("corrigir_nf_pendente", "exportacao_doc_fiscal"))
            {
                AddLog("DocFiscalWorker: exportação de documento fiscal não está habilitado");
                return;
            }

            // Runs the first check immediately and then every 3,600,000 ms (one hour).
            timer = new System.Threading.Timer(new TimerCallback(VerificarDocFiscal), null, 0, 3600000);            
        }

        public void VerificarDocFiscal(Object state)
        {
            // Set here and cleared in finally, so an exception in either task still lets the next
            // hourly tick run.
            if (emProcessamento) return;

            emProcessamento = true;
            try
            {
                if (Util.CarregarParamBool("corrigir_nf_pendente", "exportacao_doc_fiscal"))
                    CorrigirNFePendente();

                if (Util.CarregarParamBool("habilitar", "exportacao_doc_fiscal"))
                {
                    String dataUltimaExportacao = Util.CarregarParamStr("data_ultima_exportacao", "exportacao_doc_fiscal");

                    DateTime dtUltimoExport = DateTime.MinValue;
                    if (!String.IsNullOrEmpty(dataUltimaExportacao))
                        DateTime.TryParse(dataUltimaExportacao, out dtUltimoExport);

                    // Comparing the first day of each month makes the export run once per calendar
                    // month. If the last export was saved in month 3 and today is in month 4, day
                    // 1 of month 3 is earlier, so it exports. With no saved date, year 1 month 1
                    // always triggers it.
                    if (new DateTime(dtUltimoExport.Year, dtUltimoExport.Month, 1) < new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1))
                        ExportarXML();
                }
            }
            catch (Exception e)
            {
                AddLog("DocFiscalWorker: erro ao exportar arquivo XML: " + e.Message);
            }
            finally
            {
                emProcessamento = false;
            }
        }

        public void CorrigirNFePendente()
        {
            try
            {
                // One session loads every pending note and persists each one after its correction
                // attempt.
                NHibernate.ISession session = Gestor.SessionFactory.GetSession();
                int tentativas = 0;
                IList<NotaFiscal> lstNotaFiscalPendente = session.QueryOver<NotaFiscal>().Where(nf => nf.Status == StatusNotaFiscalEnum.PENDENTE || nf.Status == StatusNotaFiscalEnum.INUTILIZANDO).List();

                foreach (NotaFiscal notaFiscal in lstNotaFiscalPendente)
                {
                    AddLog(String.Format("DocFiscalWorker: Iniciando correção da NF-e {0}", notaFiscal.Numero + "-" + notaFiscal.Serie));

                    string key = notaFiscal.Numero + "-" + notaFiscal.Serie.Serie;

                    try
                    {
                        /* 3 Tentativas para evitar que a rotina fique consumindo muitos recursos em notas problemáticas da SEFAZ */
                        TentativasEmissaoNFe.TryGetValue(key, out tentativas);

                        // After three recorded failures a note is skipped on every later tick
                        // until the process restarts.
                        if (tentativas >= 3) continue;
                        
                        if (notaFiscal.Status == StatusNotaFiscalEnum.PENDENTE)
                        {                        
                            // A failed send only increments the counter here. A successful one
                            // leaves the counter untouched and the note is saved below.
                            if (notaFiscal.EnviarNFe())
                            {
                                AddLog(String.Format("DocFiscalWorker: NF-e {0} autorizada.", key));
                            }
                            else
                            {
                                AddLog(String.Format("Erro ao autorizar NF-e {0}. Retorno: {1}", key, notaFiscal.RetornoWebservice));
                                TentativasEmissaoNFe[key] = tentativas + 1;
                            }
                        }
                        else if (notaFiscal.Status == StatusNotaFiscalEnum.INUTILIZANDO)
                        {
                            //tenta descobrir se a nota fiscal foi autorizada, caso a nota não tenha sido autorizada; efetua a inutilização da numeração                        
                            SuperNF.Classes.NFeRetornoEvento retornoWS = NFeUtil.ConsultarChaveAcessoNFe(notaFiscal.ChaveAcesso);

                            // For INUTILIZANDO notes, only an exception raises the failure count.
                            // An unanswered query or an unsuccessful result leaves the note to be
                            // tried again next hour.
                            string retorno = "";

                            if (retornoWS == null)
                            {
                                retorno = "Sem retorno do WebServices de consulta.";
                            }
                            else if (retornoWS.cStat == 217)
                            {
                                // When the query returns 217, a voiding record for this single
                                // number is saved before calling the service, then saved again
                                // with the protocol, key, reason and XML returned.
                                NotaFiscalInutilizacao notaFiscalInutilizacao = new NotaFiscalInutilizacao();
                                notaFiscalInutilizacao.DataInutilizacao = DateTime.Now;
                                notaFiscalInutilizacao.NumeroInicial = notaFiscal.Numero;
                                notaFiscalInutilizacao.NumeroFinal = notaFiscal.Numero;
                                notaFiscalInutilizacao.Serie = notaFiscal.Serie;
                                notaFiscalInutilizacao.Justificativa = "Ocorreu erro de timeout durante venda no PDV; Lançamento automático.";
                                notaFiscalInutilizacao.Salvar(true);

                                SuperNF.Classes.NFeRetornoEvento retInutilizacao = NFeUtil.InutilizarNFe(notaFiscalInutilizacao);

                                notaFiscalInutilizacao.Protocolo = retInutilizacao.nProt;
                                notaFiscalInutilizacao.ChaveAcessoEvento = retInutilizacao.chNFe;
                                notaFiscalInutilizacao.RetornoWS = retInutilizacao.xMotivo;
                                notaFiscalInutilizacao.XML = retInutilizacao.XML;

                                // Only result 102 marks the record AUTORIZADA and the note
                                // INUTILIZADA; otherwise the note stays INUTILIZANDO.
                                if (retInutilizacao.cStat == 102)
                                {
                                    notaFiscalInutilizacao.Status = StatusNotaFiscalEnum.AUTORIZADA;
                                    notaFiscal.Status = StatusNotaFiscalEnum.INUTILIZADA;
                                    retorno = "NF-e inutilizada.";
                                }
                                else
                                {
                                    retorno = "Retorno inutilização: " + retInutilizacao.xMotivo;
                                }
                                notaFiscalInutilizacao.Salvar(true);
                            }
                            else if (retornoWS.cStat == 100) //nota já foi autorizada, tentar cancelar
                            {
                                /* Preenche o protocolo recuperado para cancelamento */
                                notaFiscal.Protocolo = retornoWS.nProt;
                                // The protocol recovered from the query is needed for the
                                // cancellation request. Only result 135 marks the note CANCELADA
                                // and stores the cancellation protocol, XML and key.
                                // cStatCancelamento is recorded whatever the result.
                                notaFiscal.JustificativaCancelamento = "CANCELAMENTO AUTOMATICO POR ERRO NA EMISSAO NO PDV. " +
                                                                       "FOI EMITIDO UMA NOVA NFC-E EM CONTINGENCIA.";

                                SuperNF.Classes.NFeRetornoEvento retEvento = NFeUtil.CancelarNFe(notaFiscal);

                                notaFiscal.cStatCancelamento = retEvento.cStat;

                                if (retEvento.cStat == 135)
                                {
                                    notaFiscal.ProtocoloCancelamento = retEvento.nProt;
                                    notaFiscal.XML_Cancelamento = retEvento.XML;
                                    notaFiscal.Status = StatusNotaFiscalEnum.CANCELADA;
                                    notaFiscal.ChaveCancelamento = retEvento.chNFe;
                                    retorno = "NF-e cancelada.";
                                }
                                else
                                    retorno = "Retorno cancelamento: " + retEvento.xMotivo;
                            }

                            AddLog(String.Format("DocFiscalWorker: Retorno da correção da NF-e {0}: {1}", key, retorno));
                        }

                        // Persists whatever status and fields the branches above changed; a note
                        // whose send returned false is still saved here.
                        session.SaveOrUpdate(notaFiscal);
                    }
                    catch (Exception e)
                    {
                        // Any exception while correcting one note counts as a failure and moves on
                        // to the next note, without aborting the loop.
                        TentativasEmissaoNFe[key] = tentativas + 1;
                        AddLog(String.Format("DocFiscalWorker: Erro na correção da NF-e {0}.\n{1}", key, e.Message));
                    }
                }
            }
            catch (Exception e)
            {
                AddLog(String.Format("DocFiscalWorker: Erro ao carregar NFs pendentes.{0}", e.Message));
            }
        }

        /// <summary>
        /// Exports and uploads the XML of the month before the current one, then records today as
        /// the last export date.
        /// </summary>
        public void ExportarXML()
        {
            AddLog("DocFiscalWorker: iniciando exportação de XML");
            
            //exporta o arquivo XML                             
            int ano = DateTime.Today.Month == 1 ? DateTime.Today.Year - 1 : DateTime.Today.Year;
            // January wraps to December of the previous year; any other month just subtracts one.
            int mes = DateTime.Today.Month == 1 ? 12 : DateTime.Today.Month - 1;
            string arquivo = NFeUtil.ExportarXML(mes, ano, true, true, true).NomeArquivo;
            
            // Returning here leaves data_ultima_exportacao unchanged, so the next hourly tick
            // tries the export again.
            if (string.IsNullOrEmpty(arquivo) || !File.Exists(arquivo))
            {
                AddLog("DocFiscalWorker: erro ao exportar arquivo XML");
                return;
            }
            

            AddLog("DocFiscalWorker: arquivo XML exportado");

            AddLog("DocFiscalWorker: iniciando upload do arquivo XML");

            string retorno = Util.UploadArquivo(arquivo);

            if (!string.IsNullOrEmpty(retorno))
                AddLog("DocFiscalWorker: erro ao enviar arquivo XML: " + retorno);
            else
                AddLog("DocFiscalWorker: arquivo XML enviado com sucesso");
            

            // Saved even when the upload returned an error, so a failed upload waits until next
            // month.
            Util.SalvarParam("data_ultima_exportacao", DateTime.Today.ToShortDateString(), "exportacao_doc_fiscal");
        }                
    }
}
