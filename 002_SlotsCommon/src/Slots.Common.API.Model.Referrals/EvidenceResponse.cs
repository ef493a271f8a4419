namespace Slots.Common.API.Model.Referrals
{
    /// <summary>
    /// The referrals server's evidence about the current user (IReferralsApi.GetEvidenceAsync): not valid for a
    /// fraudulent referrer, nor for a user who is no referee.
    /// </summary>
    public class EvidenceResponse
    {
        public bool valid { get; set; }
    }
}
