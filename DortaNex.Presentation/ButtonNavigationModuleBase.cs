/*
 * Base Prism module that, when initialized, adds a TButton to the navigation region and registers
 * TContentView with Ninject under the module's navigation key, so the matching button can navigate
 * to it.
 */
using Ninject;
using Prism.Modularity;
using Prism.Ninject;
using Prism.Regions;

namespace DortaNex.Presentation
{
    public abstract class ButtonNavigationModuleBase<TButton, TContentView> : IModule where TButton : IButtonViewModel
    {
        protected readonly IKernel Kernel;
        protected readonly IRegionManager RegionManager;

        private readonly string _navigationKey;

        protected ButtonNavigationModuleBase(IRegionManager regionManager, IKernel kernel, string navigationKey)
        {
            RegionManager = regionManager;
            Kernel = kernel;

            _navigationKey = navigationKey;
        }

        public virtual void Initialize()
        {
            RegionManager.RegisterViewWithRegion(RegionName.NavigationRegion, typeof(TButton));
            // The key must equal the one the button's command requests, or navigation to the
            // content region finds no view.
            Kernel.RegisterTypeForNavigation<TContentView>(_navigationKey);
        }
    }
}
