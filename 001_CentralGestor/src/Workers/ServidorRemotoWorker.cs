/*
 * Serves a single text command over TCP on the local machine and keeps its own log list, exposed
 * through ILog. AguardarConexao blocks its calling thread forever. It accepts one client at a
 * time, reads one line, passes it to ExecutarComando and then closes the client. For the BK001
 * command, ExecutarComando sends a file's length followed by its bytes.
 */
using CentralGestor;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace CentralGestor.Workers
{
    public class ServidorRemotoWorker: ILog
    {
        private List<string> Log = new List<string>();

        public ServidorRemotoWorker()
        {   
            Log.Add("AcessoRemotoWorker: Iniciando acesso remoto");
        }

        public string[] GetLog()
        {
            return Log.ToArray();
        }

        private string GetComandoStream(MemoryStream memStream)
        {
            memStream.Position = 0;
            StreamReader sr = new StreamReader(memStream);
            return sr.ReadToEnd();
        }

        public void AguardarConexao()
        {            
            TcpListener tcpListener = null;
            // The listener is bound to the loopback address, so only connections from the same
            // machine are accepted.
            int porta = 1010;

            // Create and start listening for connections
            try
            {
                tcpListener = new TcpListener(IPAddress.Loopback, porta);
                tcpListener.Start();
            }
            catch (Exception ex)
            {
                Log.Add("Erro ao inicializar servidor: " + ex.Message);
                return;
            }

            while (true)
            {
                TcpClient tcpClient = null;
                try
                {
                    // Pending is polled so the loop never blocks in AcceptTcpClient. Errors from
                    // one client are logged and the loop continues with the next.
                    if (tcpListener.Pending())
                    {
                        tcpClient = tcpListener.AcceptTcpClient();

                        StreamReader reader = new StreamReader(tcpClient.GetStream());
                        // Only the first line sent by the client is read; anything after it is
                        // ignored, and the client is closed in finally.
                        string comando = reader.ReadLine();

                        ExecutarComando(comando, tcpClient);
                    }
                }
                catch (Exception ex)
                {
                    Log.Add("Erro na conexão remota: " + ex.Message);
                }
                finally
                {
                    if (tcpClient != null)
                        tcpClient.Close();
                }
            }
        }

        private void ExecutarComando(string comando, TcpClient cliente)
        {
            // Any command other than BK001 gets no reply before the connection is closed.
            if (comando == "BK001")
            {
                FileInfo backup = new FileInfo(@"C:\Temp\enviar.rar");

                // FileInfo.Length is a long, so BitConverter produces an 8-byte prefix in the
                // machine's byte order.
                byte[] tamanho = BitConverter.GetBytes(backup.Length);

                
                byte[] conteudo = File.ReadAllBytes(backup.FullName);

                // The length is sent before the content so the client knows how many bytes to
                // read.
                cliente.Client.Send(tamanho); 

                cliente.Client.Send(conteudo);
            }
        }
    }
}
