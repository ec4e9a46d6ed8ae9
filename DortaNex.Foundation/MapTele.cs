namespace DortaNex.Foundation
{
    /// <summary>
    /// A teleport found in a map, at cell (X, Y).
    /// </summary>
    public class MapTele
    {
        public MapTele(MapTeleType type, ushort x, ushort y)
        {
            Type = type;
            X = x;
            Y = y;
        }

        public MapTeleType Type { get; }
        public ushort X { get; }
        public ushort Y { get; }
    }
}
