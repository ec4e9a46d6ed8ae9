/*
 * Looks up a map's display name from its file path.
 */
namespace DortaNex.Services.Contacts
{
    public interface IMapNameService
    {
        string GetMapName(string mapFileName);
    }
}
