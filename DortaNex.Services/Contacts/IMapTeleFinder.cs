/*
 * Reads a map file and lists its teleport cells, asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DortaNex.Foundation;

namespace DortaNex.Services.Contacts
{
    public interface IMapTeleFinder
    {
        Task<IEnumerable<MapTele>> FindTeleAsync(string map);
    }
}
