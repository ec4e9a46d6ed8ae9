/*
 * Turns a map file path into a display name by looking up its base file name in the settings'
 * map-name dictionary. Blank input, a path with no file name, or a missing or blank entry gives an
 * empty string instead of null.
 */
using System.IO;
using DortaNex.Services.Contacts;

namespace DortaNex.Services
{
    public class MapNameService : IMapNameService
    {
        private readonly IPersistentSettingsProvider _persistentSettingsProvider;

        public MapNameService(IPersistentSettingsProvider persistentSettingsProvider)
        {
            _persistentSettingsProvider = persistentSettingsProvider;
        }

        public string GetMapName(string mapFileName)
        {
            if (string.IsNullOrWhiteSpace(mapFileName))
            {
                return string.Empty;
            }

            // This strips the directory and extension, so "maps/abc.dat" is looked up as "abc",
            // while "maps/" leaves nothing and returns empty below.
            mapFileName = Path.GetFileNameWithoutExtension(mapFileName);

            if (string.IsNullOrWhiteSpace(mapFileName))
            {
                return string.Empty;
            }

            _persistentSettingsProvider.MapNameDictionary.TryGetValue(mapFileName, out string mapName);

            return string.IsNullOrWhiteSpace(mapName) ? string.Empty : mapName;
        }
    }
}
