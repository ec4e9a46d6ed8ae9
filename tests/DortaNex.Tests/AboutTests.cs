/*
 * Checks the About module's view model and button without opening a window. The view model must
 * report the version of the assembly holding AboutFacade, and the button's command must ask for
 * the content region to show AboutView.
 */
using System;
using DortaNex.Module.About;
using DortaNex.Module.About.Properties;
using DortaNex.Presentation;
using Ninject;
using Prism.Regions;
using Xunit;

namespace DortaNex.Tests
{
    public class AboutTests
    {
        [Fact]
        public void AboutViewModelShowsTheAboutAssemblyVersion()
        {
            IKernel kernel = new StandardKernel();
            kernel.Bind<IAboutFacade>().To<AboutFacade>().InSingletonScope();

            Assert.Equal(typeof(AboutFacade).Assembly.GetName().Version, kernel.Get<AboutViewModel>().Version);
        }

        [Fact]
        public void AboutButtonNavigatesTheContentRegionToAboutView()
        {
            var regionManager = new RecordingRegionManager();
            var button = new AboutButtonViewModel(regionManager);

            button.NavigationCommand.Execute(null);

            Assert.Equal(Resources.Header, button.Header);
            Assert.Equal((RegionName.ContentRegion, "AboutView"), regionManager.Navigated);
        }

        /// <summary>
        /// Records navigation requests instead of creating views, so the button test needs no
        /// kernel or region host.
        /// </summary>
        private class RecordingRegionManager : IRegionManager
        {
            public (string Region, string Source) Navigated;

            public void RegisterViewWithRegion(string regionName, Type viewType)
            {
            }

            public void RequestNavigate(string regionName, string source)
            {
                // Only the last request is kept, which is enough because the test runs the command
                // once.
                Navigated = (regionName, source);
            }
        }
    }
}
