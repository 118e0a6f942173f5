// Stand-in do Gestor ERP: sessões NHibernate no banco MariaDB nomeado pela connection string
// "Gestor" do arquivo de configuração do programa que chama. Entidades de Gestor.Modelos mapeadas
// por convenção (tabela = classe, coluna = propriedade; ver schema.sql).
using System.Configuration;
using System.Linq;
using Gestor.Modelos;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Dialect;
using NHibernate.Driver;
using NHibernate.Event;
using NHibernate.Event.Default;
using NHibernate.Mapping.ByCode;

namespace Gestor
{
    public static class AppInfo
    {
        public static Configuracao Configuracao { get; set; }
    }

    public static class SessionFactory
    {
        private static readonly object trava = new object();
        private static ISessionFactory fabrica;

        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["Gestor"].ConnectionString; }
        }

        public static ISession GetSession()
        {
            lock (trava)
            {
                if (fabrica == null)
                    fabrica = Configurar().BuildSessionFactory();
            }
            return fabrica.OpenSession();
        }

        private static NHibernate.Cfg.Configuration Configurar()
        {
            var mapper = new ConventionModelMapper();
            mapper.IsEntity((tipo, declarado) => tipo.Namespace == "Gestor.Modelos" && tipo.IsClass);
            mapper.BeforeMapClass += (inspetor, tipo, classe) =>
            {
                classe.Lazy(false);
                classe.Id(id => id.Generator(Generators.Identity));
            };
            mapper.BeforeMapManyToOne += (inspetor, propriedade, m) => m.Lazy(LazyRelation.NoLazy);

            var cfg = new NHibernate.Cfg.Configuration();
            cfg.DataBaseIntegration(db =>
            {
                db.ConnectionString = ConnectionString;
                db.Dialect<MySQL5Dialect>();
                db.Driver<MySqlDataDriver>();
            });
            var tipos = typeof(Configuracao).Assembly.GetExportedTypes().Where(t => t.Namespace == "Gestor.Modelos" && t.IsClass);
            cfg.AddMapping(mapper.CompileMappingFor(tipos));
            cfg.SetListener(ListenerType.SaveUpdate, new SalvarEGravarListener());
            return cfg;
        }

        /// <summary>
        /// O Gestor grava no banco o que lhe é passado em SaveOrUpdate, sem flush do chamador.
        /// </summary>
        private class SalvarEGravarListener : DefaultSaveOrUpdateEventListener
        {
            public override void OnSaveOrUpdate(SaveOrUpdateEvent evento)
            {
                base.OnSaveOrUpdate(evento);
                ((NHibernate.ISession)evento.Session).Flush();
            }
        }
    }
}
