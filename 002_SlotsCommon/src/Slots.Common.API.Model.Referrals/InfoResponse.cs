namespace Slots.Common.API.Model.Referrals
{
    /// <summary>
    /// The referrals state of the current user (IReferralsApi.GetInfoAsync); for a referrer only some referee data is there.
    /// </summary>
    public class InfoResponse
    {
    }
}
