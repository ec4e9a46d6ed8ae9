using System.Windows;
using DortaNex.Module.About;
using DortaNex.Module.MapMonitor;
using DortaNex.Services;
using Ninject;
using Prism.Regions;

namespace DortaNex
{
    public partial class App : Application
    {
        /// <summary>
        /// Runs the modules in order, services first, then shows the shell, whose regions fill
        /// from what the modules registered.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            IKernel kernel = new StandardKernel();
            kernel.Bind<IRegionManager>().To<RegionManager>().InSingletonScope();
            kernel.Get<ServiceModule>().Initialize();
            kernel.Get<AboutModule>().Initialize();
            kernel.Get<MapMonitorModule>().Initialize();

            new Shell().Show();
        }
    }
}
