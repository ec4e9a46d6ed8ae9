namespace DortaNex.Foundation
{
    /// <summary>
    /// A game server: its key, its number and its display name.
    /// </summary>
    public class CgServer
    {
        public CgServer(int id, string number, string displayName)
        {
            Id = id;
            Number = number;
            DisplayName = displayName;
        }

        public int Id { get; }
        public string Number { get; }
        public string DisplayName { get; }
    }
}
