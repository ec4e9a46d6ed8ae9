/*
 * Watches the configured map directory for .dat file changes and publishes the teleports found in
 * a changed map. The file hook exists only while at least one handler is attached: the first add
 * hooks the monitor and removing the last handler unhooks it. Changes are throttled by
 * MonitorMapLargestPeriod, and each accepted map goes through the teleport finder before the event
 * fires.
 */
using System;
using System.Collections.Generic;
using DortaNex.Foundation;
using DortaNex.Services.Contacts;


namespace DortaNex.Module.MapMonitor
{
    public class MapMonitorFacade : IMapMonitorFacade
    {
        private readonly IFileMonitor _fileMonitor;
        private readonly IMapTeleFinder _mapTeleFinder;
        private readonly IPersistentSettingsProvider _persistentSettingsProvider;
        /// <summary>
        /// Time of the last accepted change; it starts at DateTime.MinValue, so the first change
        /// always passes the throttle.
        /// </summary>
        private DateTime _lastCheckedTime;

        public MapMonitorFacade(IFileMonitor fileMonitor, IMapTeleFinder mapTeleFinder,
                                IPersistentSettingsProvider persistentSettingsProvider)
        {
            _fileMonitor = fileMonitor;
            _mapTeleFinder = mapTeleFinder;
            _persistentSettingsProvider = persistentSettingsProvider;
        }

        public event Action<IEnumerable<MapTele>> MapTeleportsChanged
        {
            add
            {
                // Checked before adding, so the hook happens only on the change from no handlers
                // to one.
                if (_mapTeleportsChanged == null)
                {
                    HookMonitor();
                }
                _mapTeleportsChanged += value;
            }
            remove
            {
                _mapTeleportsChanged -= value;
                if (_mapTeleportsChanged == null)
                {
                    UnhookMonitor();
                }
            }
        }

        private event Action<IEnumerable<MapTele>> _mapTeleportsChanged;

        private void HookMonitor()
        {
            _fileMonitor.Hook(GetCgMapDirectory(), "*.dat", async map =>
            {
                // A change within the period of the last accepted one is dropped; with a 5 second
                // period, a change 3 seconds later is ignored.
                if (DateTime.Now - _lastCheckedTime < _persistentSettingsProvider.MonitorMapLargestPeriod)
                {
                    return;
                }

                _lastCheckedTime = DateTime.Now;
                IEnumerable<MapTele> teleports = await _mapTeleFinder.FindTeleAsync(map);
                // Rechecked after the await because every handler may have been removed while the
                // search ran.
                if (_mapTeleportsChanged != null)
                {
                    _mapTeleportsChanged(teleports);
                }
            });
        }

        private string GetCgMapDirectory()
        {
            return _persistentSettingsProvider.CgMapDirectory;
        }

        private void UnhookMonitor()
        {
            _fileMonitor.Unhook(GetCgMapDirectory());
        }
    }
}
