namespace Slots.Common.Infinity
{
    /// <summary>
    /// The kind of an infinity challenge board. Read from the server's string by name (ParseValuedEnum); what it does not name is the default.
    /// </summary>
    public enum InfinityChallengeBoardType
    {
        None
    }
}
