// Cake.SplashScreen: the programs a splash screen can be shown for.
namespace Cake.SplashScreen.SplashScreen_v18
{
    public class AppType
    {
        public enum AppTypeEnum
        {
            QUARINOR,
            RAT,
            SIM,
            TRACE,
            KM,
            SKY,
            VV,
            Setup,
            Xat,
            Cake,
            DOMAIN_REUSER,
            Administration,
            KnowledgeMANAGER,
            KnowledgeManager,
            RatIntegration_v18,
            m_eCAKEndAutomaticFederation
        }
    }
}
