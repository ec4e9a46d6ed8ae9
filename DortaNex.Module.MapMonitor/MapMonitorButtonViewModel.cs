/*
 * Supplies the button base with its region manager, the resource header text and the monitor view
 * navigation key.
 */
using DortaNex.Module.MapMonitor.Properties;
using DortaNex.Presentation;
using Prism.Regions;

namespace DortaNex.Module.MapMonitor
{
    public class MapMonitorButtonViewModel : ButtonViewModelBase
    {
        public MapMonitorButtonViewModel(IRegionManager regionManager)
            : base(regionManager, Resources.Header, NavigationKey.MonitorView)
        {
        }
    }
}
