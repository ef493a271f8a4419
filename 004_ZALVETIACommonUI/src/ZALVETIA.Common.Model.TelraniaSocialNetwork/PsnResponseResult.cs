namespace ZALVETIA.Common.Model.TelraniaSocialNetwork
{
    /// <summary>
    /// How the social network server answered an inbox item's accept (a friend invite): accepted, or refused with an error.
    /// </summary>
    public enum PsnResponseResult
    {
        Success,
        Failed
    }
}
