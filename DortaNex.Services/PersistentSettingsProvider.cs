/*
 * Holds the application's settings. The game root directory is persisted by Jot, and the map path
 * is derived from it. Fixed periods, a server table and a map-name dictionary complete the set,
 * and the dictionary is loaded from mapName.json the first time it is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DortaNex.Foundation;
using DortaNex.Services.Contacts;
using DortaNex.Foundation.Properties;
using Jot;
using Jot.DefaultInitializer;
using Newtonsoft.Json;
using Ninject;

namespace DortaNex.Services
{
    public class PersistentSettingsProvider : IPersistentSettingsProvider, IInitializable
    {
        private readonly StateTracker _stateTracker;
        /// <summary>
        /// The file is read on first access to MapNameDictionary, not at construction. Under the
        /// default Lazy mode, a read or parse failure is cached and rethrown on every later access.
        /// </summary>
        private readonly Lazy<IReadOnlyDictionary<string, string>> _mapNameDictionary = new Lazy<IReadOnlyDictionary<string, string>>(GetMapNames);

        public PersistentSettingsProvider(StateTracker stateTracker)
        {
            _stateTracker = stateTracker;
        }

        /// <summary>
        /// Ninject calls this while activating the singleton, so tracked properties such as
        /// CgRootDirectory hold their persisted values before the instance is handed out.
        /// </summary>
        public void Initialize()
        {
            _stateTracker.Configure(this).Apply();
        }

        [Trackable]
        public string CgRootDirectory { get; set; }

        /// <summary>
        /// Path.Combine throws if CgRootDirectory is still null.
        /// </summary>
        public string CgMapDirectory => Path.Combine(CgRootDirectory, "map", "1");

        public TimeSpan FindMapLargestPeriod => TimeSpan.FromHours(8);

        public TimeSpan MonitorMapLargestPeriod => TimeSpan.FromSeconds(.5);

        public IReadOnlyDictionary<string, string> MapNameDictionary => _mapNameDictionary.Value;

        private static IReadOnlyDictionary<string, string> GetMapNames()
        {
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText("mapName.json"));
        }

        /// <summary>
        /// A new dictionary is built on each read.
        /// </summary>
        public IReadOnlyDictionary<int, CgServer> CgServers => new Dictionary<int, CgServer>
        {
            [0] = new CgServer(0, "1", Resources.Server1),
            [1] = new CgServer(1, "2", Resources.Server2),
            [2] = new CgServer(2, "3", Resources.Server3),
        };
    }
}
