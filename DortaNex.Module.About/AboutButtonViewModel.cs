/*
 * Supplies the navigation button for the About view, passing a resource header and the AboutView
 * navigation key to the shared base.
 */
using DortaNex.Presentation;
using DortaNex.Module.About.Properties;
using Prism.Regions;

namespace DortaNex.Module.About
{
    public class AboutButtonViewModel : ButtonViewModelBase
    {
        public AboutButtonViewModel(IRegionManager regionManager)
            : base(regionManager, Resources.Header, NavigationKey.AboutView)
        {
        }
    }
}
