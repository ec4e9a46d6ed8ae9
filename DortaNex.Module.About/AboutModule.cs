/*
 * Registers the About module's navigation button and view, and binds the version facade into the
 * shared Ninject kernel.
 */
using DortaNex.Presentation;
using Ninject;
using Prism.Regions;

namespace DortaNex.Module.About
{
    public class AboutModule : ButtonNavigationModuleBase<AboutButtonViewModel, AboutView>
    {
        public AboutModule(IRegionManager regionManager, IKernel kernel)
            : base(regionManager, kernel, NavigationKey.AboutView)
        {
        }

        public override void Initialize()
        {
            // Singleton scope makes every resolution through this kernel share one AboutFacade;
            // the binding is added before base initialization.
            Kernel.Bind<IAboutFacade>().To<AboutFacade>().InSingletonScope();
            base.Initialize();
        }
    }
}
