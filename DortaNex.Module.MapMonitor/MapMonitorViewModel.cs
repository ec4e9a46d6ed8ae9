/*
 * Exposes the latest teleports to the monitor view, subscribing to the facade only while the view
 * is navigated to and assigning each result on the UI dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using DortaNex.Foundation;
using Prism.Mvvm;
using Prism.Regions;


namespace DortaNex.Module.MapMonitor
{
    public class MapMonitorViewModel : BindableBase, INavigationAware
    {
        private readonly IMapMonitorFacade _mapMonitorFacade;
        private IEnumerable<MapTele> _teleports;

        public MapMonitorViewModel(IMapMonitorFacade mapMonitorFacade)
        {
            _mapMonitorFacade = mapMonitorFacade;
        }

        public IEnumerable<MapTele> Teleports
        {
            get { return _teleports; }
            private set { SetProperty(ref _teleports, value); }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            Hook();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets the region reuse this instance on every navigation to the view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Unsubscribing here lets the facade unhook its file monitor once no handler remains.
            Unhook();
        }

        private void Unhook()
        {
            _mapMonitorFacade.MapTeleportsChanged -= OnMapTeleportChanged;
        }

        private void Hook()
        {
            _mapMonitorFacade.MapTeleportsChanged += OnMapTeleportChanged;
        }

        private void OnMapTeleportChanged(IEnumerable<MapTele> mapTeles)
        {
            // Need to make sure teleports collection update in UI thread
            Application.Current.Dispatcher.BeginInvoke(
                new Action(() => { Teleports = mapTeles; }),
                DispatcherPriority.Send);
        }
    }
}
