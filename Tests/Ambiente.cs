using System;
using System.IO;

namespace Backend.Tests
{
    internal static class Ambiente
    {
        /// <summary>Raiz do repositório, achada a partir da pasta dos testes.</summary>
        public static readonly string Raiz = AcharRaiz();

        private static string AcharRaiz()
        {
            var pasta = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(pasta.FullName, "stubs")))
                pasta = pasta.Parent;
            return pasta.FullName;
        }
    }
}
