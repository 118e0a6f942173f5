// Stand-in do Gestor ERP: entidades e enums que a Central usa.
using System;
using Gestor.Enums;
using Gestor.Util;

namespace Gestor.Enums
{
    public enum StatusNotaFiscalEnum
    {
        PENDENTE,
        AUTORIZADA,
        INUTILIZANDO,
        INUTILIZADA,
        CANCELADA
    }
}

namespace Gestor.Modelos
{
    public class Configuracao
    {
        public virtual int Id { get; set; }
        public virtual string CNPJ_CPF { get; set; }
    }

    public class NotaFiscalSerie
    {
        public virtual int Id { get; set; }
        public virtual int Serie { get; set; }

        public override string ToString()
        {
            return Serie.ToString();
        }
    }

    public class NotaFiscal
    {
        public virtual int Id { get; set; }
        public virtual int Numero { get; set; }
        public virtual NotaFiscalSerie Serie { get; set; }
        public virtual StatusNotaFiscalEnum Status { get; set; }
        public virtual DateTime DataEmissao { get; set; }
        public virtual string ChaveAcesso { get; set; }
        public virtual string Protocolo { get; set; }
        public virtual string RetornoWebservice { get; set; }
        public virtual string XML { get; set; }
        public virtual string JustificativaCancelamento { get; set; }
        public virtual int cStatCancelamento { get; set; }
        public virtual string ProtocoloCancelamento { get; set; }
        public virtual string XML_Cancelamento { get; set; }
        public virtual string ChaveCancelamento { get; set; }

        /// <summary>
        /// Envia a nota à SEFAZ (o stand-in de NFeUtil); true quando autorizada.
        /// </summary>
        public virtual bool EnviarNFe()
        {
            return NFeUtil.AutorizarNFe(this);
        }
    }

    public class NotaFiscalInutilizacao
    {
        public virtual int Id { get; set; }
        public virtual DateTime DataInutilizacao { get; set; }
        public virtual int NumeroInicial { get; set; }
        public virtual int NumeroFinal { get; set; }
        public virtual NotaFiscalSerie Serie { get; set; }
        public virtual string Justificativa { get; set; }
        public virtual string Protocolo { get; set; }
        public virtual string ChaveAcessoEvento { get; set; }
        public virtual string RetornoWS { get; set; }
        public virtual string XML { get; set; }
        public virtual StatusNotaFiscalEnum Status { get; set; }

        public virtual void Salvar(bool gravarLog)
        {
            using (var session = SessionFactory.GetSession())
                session.SaveOrUpdate(this);
        }
    }
}

namespace SuperNF.Classes
{
    public class NFeRetornoEvento
    {
        public int cStat { get; set; }
        public string nProt { get; set; }
        public string chNFe { get; set; }
        public string xMotivo { get; set; }
        public string XML { get; set; }
    }
}
