/*
 * Runs a daily automatic database backup and uploads the resulting file. IniciarWorker checks the
 * backup settings once, logs when the next run is due and starts a timer. On every tick,
 * EfetuarBackup re-reads the scheduled time and the last-backup date from the "backup" parameter
 * group. It runs a backup when the day's backup is still missing and the time has passed. The
 * saved last-backup date is the only state linking ticks across days, and the efetuandoBackup flag
 * stops ticks from overlapping.
 */
using Gestor;
using Gestor.Modelos;
using Gestor.Util;
using NHibernate;
using NHibernate.Criterion;
using SuperNF.Classes;
using System;
using System.Collections.Generic;
using System.Threading;

namespace CentralGestor.Workers
{  
    public class BackupWorker : Worker
    {
        private List<string> Log = new List<string>();
        /// <summary>
        /// Kept in a field so the timer stays referenced for the life of the worker and keeps
        /// firing.
        /// </summary>
        private Timer timer = null;
        private Boolean efetuandoBackup = false;

        public override void IniciarWorker()
        {
            // With backup_automatico off, or no horario_backup configured, no timer is created and
            // EfetuarBackup is never scheduled.
            if (!Util.CarregarParamBool("backup_automatico", "backup"))
            {
                AddLog("BackupWorker: backup automático desabilitado");
                return;
            }

            AddLog("BackupWorker: Iniciando agente de backup automático");

            string horario = Util.CarregarParamStr("horario_backup", "backup");

            if (string.IsNullOrEmpty(horario))
            {
                AddLog("BackupWorker: Nenhum horário definido, o agente será desabilitado.");
                return;
            }

            DateTime dataUltimoBackup = DateTime.MinValue;
            string strDataUltimoBackup = Util.CarregarParamStr("data_ultimo_backup", "backup");
            if (!string.IsNullOrEmpty(strDataUltimoBackup))
                DateTime.TryParse(strDataUltimoBackup, out dataUltimoBackup);

            // TimeSpan.Parse throws on a malformed horario_backup value, so the exception leaves
            // IniciarWorker before the timer is started.
            TimeSpan tsHorarioBackup = TimeSpan.Parse(horario);

            // A missing or unparsable last date stays DateTime.MinValue and counts as before
            // today. For example, with the last backup yesterday and horario 02:00, the log shows
            // "HOJE - 02:00"; if a backup already ran today, tomorrow's date is shown instead.
            string proximoBackup = (dataUltimoBackup < DateTime.Today) ?
                string.Format("HOJE - {0}", tsHorarioBackup.ToString()) : string.Format("{0} - {1}", DateTime.Today.AddDays(1).ToShortDateString(), tsHorarioBackup.ToString());

            AddLog(string.Format("BackupWorker: Próximo backup agendado para: {0}", proximoBackup));

            // Due time 0 makes the first check run at once; after that it repeats every 20,000 ms
            // (20 seconds).
            timer = new System.Threading.Timer(new TimerCallback(EfetuarBackup), null, 0, 20000);                
        }

        public void EfetuarBackup(Object objState)
        {
            // A backup and upload can take longer than the 20-second period, so ticks arriving
            // meanwhile return without doing anything.
            if (efetuandoBackup)
                return;

            // The settings are read again on every tick, so changes to the schedule apply without
            // restarting the worker.
            string horario = Util.CarregarParamStr("horario_backup", "backup");

            if (string.IsNullOrEmpty(horario))
            {
                AddLog("BackupWorker: Nenhum horário definido, o agente será desabilitado.");
                return;
            }

            DateTime dataUltimoBackup = DateTime.MinValue;
            string strDataUltimoBackup = Util.CarregarParamStr("data_ultimo_backup", "backup");
            if (!string.IsNullOrEmpty(strDataUltimoBackup))
                DateTime.TryParse(strDataUltimoBackup, out dataUltimoBackup);

            TimeSpan tsHorarioBackup = TimeSpan.Parse(horario);

            // Both conditions together give one run per day. With horario 02:00 and the last
            // backup yesterday, the first tick after 02:00 runs it. Saving today's date then makes
            // later ticks skip until midnight.
            if (dataUltimoBackup < DateTime.Today && tsHorarioBackup < DateTime.Now.TimeOfDay)
            {
                efetuandoBackup = true;
                try
                {
                    AddLog("BackupWorker: efetuando backup da base de dados");

                    string diretorioAux = Util.CarregarParamStr("diretorio", "backup");
                    
                    // The CNPJ_CPF value has '.', '-' and '/' stripped, leaving only the remaining
                    // characters as the last argument to BackupMySQL.
                    String arquivo = BaseDadosUtil.BackupMySQL("CENTRALGESTOR", false, diretorioAux, true, AppInfo.Configuracao.CNPJ_CPF.Replace(".", "").Replace("-", "").Replace("/",""));

                    AddLog("BackupWorker: backup concluido");

                    AddLog("BackupWorker: iniciando upload do backup");

                    string retorno = UploadBackup(arquivo);

                    if (!string.IsNullOrEmpty(retorno))                    
                        AddLog("BackupWorker: erro ao enviar backup: " + retorno);                    
                    else
                        AddLog("BackupWorker: backup enviado com sucesso");                

                    // The date is saved even when the upload reported an error, so a failed upload
                    // is not retried the same day. Only an exception skips this save and leaves
                    // the backup due again on the next tick.
                    Util.SalvarParam("data_ultimo_backup", DateTime.Today.ToShortDateString(), "backup");                
                }
                catch (Exception e)
                {
                    AddLog("BackupWorker: erro ao efetuar backup: " + e.Message);
                }
                finally
                {
                    efetuandoBackup = false;
                }
            }
        }

        public string UploadBackup(string arquivo)
        {
            // An empty or null result means success; any other text is the error message, as
            // EfetuarBackup reads it.
            return Util.UploadArquivo(arquivo);
        }                
    }
}
