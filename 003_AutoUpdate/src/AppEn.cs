/*
 * Holds two static integer flags that start at zero, and forwards log messages to CommonUtils.Log
 * once its static constructor has loaded the log4net configuration.
 */
namespace AutoUpdate
{
    class AppEn
    {
        public static int CurrentUpdateType = 0;
        public static int ForcedUpgrade = 0;
        static AppEn()
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        public static void Log(object msg)
        {
            CommonUtils.Log(msg);
        }
    }
}
