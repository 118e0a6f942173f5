/*
 * Periodically pushes pending PDV sales through PDVUtil.SincronizarVendas on a
 * System.Threading.Timer. It does this only when the "sincronizacao_pdv" section enables it and
 * gives a positive interval in seconds. Each run logs either the count or the error through
 * AddLog.
 */
using Gestor.Util;
using System;
using System.Threading;

namespace CentralGestor.Workers
{
    public class SincronizacaoWorker : Worker
    {
        private Timer timer = null;
        /// <summary>
        /// Set for the length of one run. A timer tick that finds it true returns at once, so a
        /// slow run is not overlapped by the next.
        /// </summary>
        private Boolean sincronizando = false;

        public override void IniciarWorker()
        {
            if (!Util.CarregarParamBool("habilitar", "sincronizacao_pdv"))
            {
                AddLog("SincronizacaoWorker: sincronização de vendas do PDV desabilitada");
                return;
            }

            int intervalo;
            if (!int.TryParse(Util.CarregarParamStr("intervalo", "sincronizacao_pdv"), out intervalo) || intervalo <= 0)
            {
                AddLog("SincronizacaoWorker: Nenhum intervalo válido definido, o agente será desabilitado.");
                return;
            }

            AddLog(string.Format("SincronizacaoWorker: sincronizando vendas do PDV a cada {0} segundos", intervalo));

            // A due time of 0 starts the first run immediately, and the period turns seconds into
            // milliseconds: intervalo 30 gives 30000. The field keeps the Timer referenced.
            timer = new System.Threading.Timer(new TimerCallback(SincronizarVendas), null, 0, intervalo * 1000);
        }

        public void SincronizarVendas(Object objState)
        {
            if (sincronizando)
                return;

            sincronizando = true;
            try
            {
                int vendas = PDVUtil.SincronizarVendas();
                AddLog(string.Format("SincronizacaoWorker: {0} venda(s) do PDV sincronizada(s)", vendas));
            }
            catch (Exception e)
            {
                AddLog("SincronizacaoWorker: erro ao sincronizar vendas: " + e.Message);
            }
            finally
            {
                sincronizando = false;
            }
        }
    }
}
