// Stand-in do componente de licença SuperLockNet4: só calcula o código de instalação desta máquina
// (nome da máquina e CNPJ). Não valida nem concede licença alguma.
using System;
using System.Security.Cryptography;
using System.Text;

namespace SuperLockNet4
{
    public interface _IActiveLock
    {
        string get_InstallationCode(string cnpj);
    }

    public class Globals
    {
        public _IActiveLock NewInstance()
        {
            return new ActiveLock();
        }

        private class ActiveLock : _IActiveLock
        {
            public string get_InstallationCode(string cnpj)
            {
                using (var sha = SHA256.Create())
                {
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + cnpj));
                    string hex = BitConverter.ToString(hash, 0, 10).Replace("-", "");
                    return string.Join("-", hex.Substring(0, 5), hex.Substring(5, 5), hex.Substring(10, 5), hex.Substring(15, 5));
                }
            }
        }
    }
}
