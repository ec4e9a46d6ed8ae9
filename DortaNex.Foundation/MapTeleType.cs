namespace DortaNex.Foundation
{
    /// <summary>
    /// What a teleport cell leads to; None for an id the stairs table doesn't know.
    /// </summary>
    public enum MapTeleType
    {
        None,
        UpStair,
        DownStair
    }
}
