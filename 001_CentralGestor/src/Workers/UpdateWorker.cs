/*
 * Schedules a timer whose first call to VerificarAtualizacoes, and each later one, comes
 * 18,000,000 ms, or five hours, apart.
 */
using Gestor.Modelos;
using Gestor.Util;
using System;
using System.Threading;

namespace CentralGestor.Workers
{
    public class UpdateWorker : Worker
    {
        private Timer timer = null;


        public UpdateWorker()
        {
            
        }
        

        private void VerificarAtualizacoes(Object objState)
        {
        }

        public override void IniciarWorker()
        {
            timer = new Timer(new TimerCallback(VerificarAtualizacoes), null, 18000000, 18000000);
        }

    }
}
