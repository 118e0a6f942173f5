using Gestor.Modelos;
using Gestor.Util;
using System;
using System.Threading;

namespace CentralGestor.Workers
{
    public class UpdateWorker : Worker
    {


        public UpdateWorker()
        {
            
        }
        

        private void VerificarAtualizacoes(Object objState)
        {
        }

        public override void IniciarWorker()
        {
            Timer timer = new Timer(new TimerCallback(VerificarAtualizacoes), null, 18000000, 0);
        }

    }
}
