/*
 * Registers each service interface with the Ninject kernel when Prism initializes this module.
 * Every binding is a singleton, so all consumers share one instance per service.
 */
using DortaNex.Services.Contacts;
using Jot;
using Ninject;
using Prism.Modularity;

namespace DortaNex.Services
{
    public class ServiceModule : IModule
    {
        private readonly IKernel _kernel;

        public ServiceModule(IKernel kernel)
        {
            _kernel = kernel;
        }

        public void Initialize()
        {
            _kernel.Bind<IPersistentSettingsProvider>().To<PersistentSettingsProvider>().InSingletonScope();
            _kernel.Bind<IFileMonitor>().To<FileMonitor>().InSingletonScope();
            _kernel.Bind<IMapTeleFinder>().To<MapTeleFinder>().InSingletonScope();
            _kernel.Bind<IMapNameService>().To<MapNameService>().InSingletonScope();
            // The settings provider and any other consumer therefore receive the same
            // StateTracker.
            _kernel.Bind<StateTracker>().ToSelf().InSingletonScope();
        }
    }
}
