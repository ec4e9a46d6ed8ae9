/*
 * Backs a navigation button by exposing its header text and a command that asks the region manager
 * to show the view registered under the stored key in the content region.
 */
using System.Windows.Input;
using Prism.Commands;
using Prism.Regions;

namespace DortaNex.Presentation
{
    public class ButtonViewModelBase : IButtonViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly string _navigationKey;

        public ButtonViewModelBase(IRegionManager regionManager, string header, string navigationKey)
        {
            _regionManager = regionManager;
            _navigationKey = navigationKey;

            Header = header;
            // No can-execute delegate is given, so the command always reports itself as
            // executable.
            NavigationCommand = new DelegateCommand(Navigate);
        }

        private void Navigate()
        {
            _regionManager.RequestNavigate(RegionName.ContentRegion, _navigationKey);
        }

        public string Header { get; }
        public ICommand NavigationCommand { get; }
    }
}
