/*
 * Declares the single event through which subscribers receive the teleports found in a changed
 * map.
 */
using System;
using System.Collections.Generic;
using DortaNex.Foundation;


namespace DortaNex.Module.MapMonitor
{
    public interface IMapMonitorFacade
    {
        event Action<IEnumerable<MapTele>> MapTeleportsChanged;
    }
}
