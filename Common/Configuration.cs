using System.Configuration;

namespace Common
{
    /// <summary>
    /// Settings of the calling program, read from the appSettings of its App.config.
    /// </summary>
    public static class Configuration
    {
        public static string ConnectionString => ConfigurationManager.AppSettings["ConnectionString"];
        public static string WindowScreenPath => ConfigurationManager.AppSettings["WindowScreenPath"];
        public static string WindowTitleKey => ConfigurationManager.AppSettings["WindowTitleKey"];
    }
}
