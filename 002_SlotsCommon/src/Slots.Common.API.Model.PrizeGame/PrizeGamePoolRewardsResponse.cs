namespace Slots.Common.API.Model.PrizeGame
{
    /// <summary>
    /// The prize picker's answer about its prize pool, as it answers the state, pick and collect requests
    /// (IPrizePickerApi).
    /// </summary>
    public class PrizeGamePoolRewardsResponse
    {
    }
}
