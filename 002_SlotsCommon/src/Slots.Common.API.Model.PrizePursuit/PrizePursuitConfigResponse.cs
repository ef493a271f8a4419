namespace Slots.Common.API.Model.PrizePursuit
{
    /// <summary>
    /// The prize pursuit server's configurations, as it answers both the info and the claim request
    /// (IPrizePursuitApi.GetAllConfigsAsync, PostClaimAsync).
    /// </summary>
    public class PrizePursuitConfigResponse
    {
    }
}
