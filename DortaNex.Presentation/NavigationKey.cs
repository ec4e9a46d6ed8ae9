/*
 * Names under which content views are registered and then requested for navigation; a button's key
 * must equal its view's registered key.
 */
namespace DortaNex.Presentation
{
    public static class NavigationKey
    {
        public const string ConfigurationView = "ConfigurationView";
        public const string MonitorView = "MonitorView";
        public const string HandleKillerView = "HandleKillerView";
        public const string MapFinderView = "MapFinderView";
        public const string AboutView = "AboutView";
    }
}
