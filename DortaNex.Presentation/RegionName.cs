/*
 * Region names shared by module registration and navigation requests, so both refer to the same
 * regions.
 */
namespace DortaNex.Presentation
{
    public static class RegionName
    {
        public const string MenuRegion = "MenuRegion";
        public const string ContentRegion = "ContentRegion";
        public const string NavigationRegion = "NavigationRegion";
    }
}
