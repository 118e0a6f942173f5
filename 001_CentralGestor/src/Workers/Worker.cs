/*
 * Base for background workers: each subclass starts its own work in IniciarWorker and reports
 * progress through AddLog, which raises OnLog with empty event args; with no subscriber the text
 * is dropped.
 */
using Gestor;
using Gestor.Modelos;
using Gestor.Util;
using System;

namespace CentralGestor.Workers
{    
    public interface IWorker
    {
        void IniciarWorker();

    }

    public delegate void OnLogEventHandler(object sender, EventArgs e, string txtLog);

    public class Worker : IWorker
    {
        public event OnLogEventHandler OnLog;

        protected virtual void OnLogHandler(EventArgs e, string txtLog)
        {
            if (OnLog != null)
                OnLog(this, e, txtLog);
        }

        internal void AddLog(string txtLog)
        {
           OnLogHandler(EventArgs.Empty, txtLog);
        }

        public virtual void IniciarWorker()
        {
            
        } 
    }
}
