namespace Slots.Common.Infinity
{
    /// <summary>
    /// How far the player is in an infinity challenge location. Read from the server's string by name (ParseValuedEnum); what it does not name is the default.
    /// </summary>
    public enum InfinityChallengeStatus
    {
        Unknown,
        Completed
    }
}
