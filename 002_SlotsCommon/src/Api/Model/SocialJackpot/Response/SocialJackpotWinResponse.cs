/*
 * Wire shape of a jackpot-win message; SocialJackpotWinModel copies its fields and rebuilds the
 * embedded SocialJackpotItem.
 */
namespace Slots.Common.API.Model.SocialJackpot.Response
{
    public class SocialJackpotWinResponse
    {
        public long WinnerUserId { get; set; }
        public string WinnerUserName { get; set; }
        public int PoolIndex { get; set; }
        public bool FlushLowerPools { get; set; }
        public SocialJackpotItem JackpotMessageInfoDto { get; set; }
    }
}
