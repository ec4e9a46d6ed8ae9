using System;
using System.Collections.Generic;

namespace DortaNex.Services.Contacts
{
    public interface IPersistentSettingsProvider
    {
        /// <summary>
        /// The game's map folder, &lt;CgRootDirectory&gt;/map/1.
        /// </summary>
        string CgMapDirectory { get; }

        /// <summary>
        /// Map changes closer together than this are dropped.
        /// </summary>
        TimeSpan MonitorMapLargestPeriod { get; }

        /// <summary>
        /// Display names by map file number, from mapName.json.
        /// </summary>
        IReadOnlyDictionary<string, string> MapNameDictionary { get; }
    }
}
