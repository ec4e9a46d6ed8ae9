/*
 * Registers the map monitor facade, then runs the base button-navigation setup for the monitor
 * view.
 */
using DortaNex.Presentation;
using Ninject;
using Prism.Regions;

namespace DortaNex.Module.MapMonitor
{
    public class MapMonitorModule : ButtonNavigationModuleBase<MapMonitorButtonViewModel, MapMonitorView>
    {
        public MapMonitorModule(IRegionManager regionManager, IKernel kernel)
            : base(regionManager, kernel, NavigationKey.MonitorView)
        {
        }

        public override void Initialize()
        {
            // Singleton scope gives every resolver one shared facade, and so one file hook; the
            // binding is made before the base setup runs.
            Kernel.Bind<IMapMonitorFacade>().To<MapMonitorFacade>().InSingletonScope();
            base.Initialize();
        }
    }
}
