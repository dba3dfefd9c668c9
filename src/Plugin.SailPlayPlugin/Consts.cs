/*
 * Compile-time settings shared by the plugin: the license module id used by the entry point's
 * attribute, plus the project, source and release values that tag log events.
 */
namespace Plugin
{
    public static class Consts
    {
        public const int PluginLicenseModuleId = 21016318;
        public const string SentryDsn = "https://SENTRY_PUBLIC_KEY@sentry.example/15";
        public const string ElkUrl = "https://elk.example";
        public const string ReleaseVersion = "10.10.13.1";
        public const string ReleaseType = "dev";
        public const string ProjectName = "iiko-sailplay";
        public const string SourceName = "plugin";
        public const string PluginName = "Plugin.SailPlayPlugin";
    }
}
