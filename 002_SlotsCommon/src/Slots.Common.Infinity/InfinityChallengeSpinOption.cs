namespace Slots.Common.Infinity
{
    /// <summary>
    /// The spin option an infinity challenge step offers. Read from the server's string by name (ParseValuedEnum); what it does not name is the default.
    /// </summary>
    public enum InfinityChallengeSpinOption
    {
        Unknown
    }
}
